using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
    /// <summary>
    /// Passed to ad load failure handlers. Message is null unless it has been set.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs {
        /// <summary>
        /// Gets a description of the error that occurred.
        /// </summary>
        public string Message { get; set; }
    }
}
