/*
 * Pairs a name with a power and orders instances by power, so a list of them sorts ascending.
 */
using UnityEngine;

public class BadGuy : System.IComparable<BadGuy> 
{
    public string name;
    public int power;
 
    public BadGuy( string newName, int newPower )
    {
        name = newName;
        power = newPower;
    }
 
    public int CompareTo( BadGuy other )
    {
        if( other == null )
        {
            // Null ranks below any instance.
            return 1;
        }
 
        return power - other.power;
 
    }
}
