/*
 * Holds one shared, static table that maps string keys to integer values.
 */
using System.Collections.Generic;
internal class keyedValues
{
    /// <summary>
    /// Stays null until some code assigns a dictionary to it.
    /// </summary>
    internal static Dictionary<string, int> table;
}
