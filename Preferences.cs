using UnityEngine;

// The player's saved settings, each kept in PlayerPrefs under its own name.
public class Preferences
{
	public static readonly Preferences Instance = new Preferences();

	// How many levels are unlocked.
	public int Level
	{
		get { return PlayerPrefs.GetInt("Level", 1); }
		set { PlayerPrefs.SetInt("Level", value); }
	}

	// 0 while ads show.
	public int RemoveAds
	{
		get { return PlayerPrefs.GetInt("RemoveAds"); }
		set { PlayerPrefs.SetInt("RemoveAds", value); }
	}

	public int isRate
	{
		get { return PlayerPrefs.GetInt("isRate"); }
		set { PlayerPrefs.SetInt("isRate", value); }
	}
}
