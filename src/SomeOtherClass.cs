/*
 * Stores BadGuy objects in a dictionary under string keys and reads them back.
 */
using UnityEngine;
using System.Collections.Generic;

public class SomeOtherClass : MonoBehaviour 
{
    // Use this for initialization
    void Start()
    {
        Dictionary<string, BadGuy> badGuys = new Dictionary<string, BadGuy>();
      
        BadGuy badGuy1 = new BadGuy("Harvey", 50);
        BadGuy badGuy2 = new BadGuy("Magneto", 100);
      
        // Add throws ArgumentException if the key is already present.
        badGuys.Add("gangster", badGuy1);
        badGuys.Add("mutant", badGuy2);
        // The indexer throws KeyNotFoundException for a missing key; TryGetValue below returns
        // false instead and sets robot to null, as birds was never added.
        BadGuy mutant = badGuys["mutant"];
      
        BadGuy robot = null;
      
        if( badGuys.TryGetValue("birds", out robot) )
        {
            //success
        }
        else
        {
            //fail
        }

    }
}
