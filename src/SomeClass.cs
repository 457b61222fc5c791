/*
 * Sorts three BadGuy entries through BadGuy.CompareTo by ascending power, prints them as Pip 5,
 * Harvey 50, Magneto 100, then empties the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class SomeClass : MonoBehaviour 
{	
    // Use this for initialization
    void Start()
    {
        List<BadGuy> badGuys = new List<BadGuy>();
        badGuys.Add( new BadGuy("Harvey", 50));
        badGuys.Add( new BadGuy("Magneto", 100));
        badGuys.Add( new BadGuy("Pip", 5));
         
        badGuys.Sort();
         
        foreach( BadGuy bg in badGuys )
        {
            print( bg.name + " " + bg.power );
        }
      
        badGuys.Clear();
    }
}
