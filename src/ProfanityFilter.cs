/*
 * Masks listed words in player text with asterisks and tests text for them, using a word list read
 * from the "profanities" text resource. LoadFilter must run before FilterString or
 * ContainsProfanity, since both loop over the static array it fills. Matching ignores case, and
 * only the first match of each listed word is masked, so "abab" with the word "ab" becomes "**ab".
 */
using System;
using UnityEngine;

public class ProfanityFilter
{
  static string[] profanities;

  public ProfanityFilter ()
  {

  }

  public static void LoadFilter() 
	{
    var file = Resources.Load("profanities") as TextAsset;
    profanities = file.text.Split(new char[]{'\r', '\n'}, StringSplitOptions.RemoveEmptyEntries);
  }

	public static string FilterString(string s) 
	{
    if (s == null)
    {
			return string.Empty;
    }

		// Ignore case
    var comparison = StringComparison.OrdinalIgnoreCase;
    for (int i = 0; i < profanities.Length; i++)
	  {
				// Find the bad word
				int index = s.IndexOf(profanities[i], comparison);
				if (index >= 0) 
				{
			    var stars = string.Empty;
			    // The run of stars is as long as the word, so the result keeps the input's length.
			    for (int j = 0; j < profanities[i].Length; j++)
			    {
			      stars += "*";
			    }

					// Replace it
					s = s.Remove(index, profanities[i].Length);
					s = s.Insert(index, stars);
				}
		}
		
		return s;
	}

	public static bool ContainsProfanity(string s) 
	{
    for (int i = 0; i < profanities.Length; i++)
	  {
			if (s.IndexOf(profanities[i], StringComparison.OrdinalIgnoreCase) >= 0)
				return true;
		}
	
		return false;
	}
}
