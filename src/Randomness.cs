/*
 * Shuffles the insertion order of a dictionary with a Fisher–Yates pass over its entries, using
 * UnityEngine.Random.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Randomness
{
    /// <summary>
    /// A new dictionary with the same entries, inserted in shuffled order.
    /// </summary>
    public static Dictionary<string, string> ShuffleStringsDictionary(Dictionary<string, string> dictionary)
    {
        List<KeyValuePair<string, string>> entries = dictionary.ToList();
        for (int i = entries.Count - 1; i > 0; i--)
        {
            // With int arguments Random.Range excludes its upper bound, so j falls in 0..i; an
            // entry may swap with itself, which keeps every order equally likely.
            int j = Random.Range(0, i + 1);
            KeyValuePair<string, string> swap = entries[i];
            entries[i] = entries[j];
            entries[j] = swap;
        }
        Dictionary<string, string> shuffled = new Dictionary<string, string>(entries.Count);
        foreach (KeyValuePair<string, string> entry in entries)
        {
            shuffled.Add(entry.Key, entry.Value);
        }
        return shuffled;
    }
}
