/*
 * Plays library 0's clips in turn whenever the "Music" player is idle and music is enabled, saving
 * the next index between calls.
 */
using UnityEngine;

public class RandomMusic : MonoBehaviour {

	//Variables
	JukeboxPlayer jukebox;
	//Variables

	//Methods
	void Awake()
	{
		jukebox = GetComponent<JukeboxPlayer> ();
	}

	void Update ()
	{
		if (!jukebox.GetPlayerIsPlaying ("Music")) 
		{
			if(ConfigurationData.GetMusicEnable())
			{
				SetRandomMusic();
			}
		}
	}

	public void SetRandomMusic()
	{
		int currentMusicNumber = ConfigurationData.GetCurrentMusicNumber();
		
		// An index of 5 with 5 clips wraps to 0.
		if(currentMusicNumber >= jukebox.audioClipLibrary[0].LibraryClips.Count)
		{
			currentMusicNumber = 0;
		}
		
		jukebox.Play ("Music", jukebox.audioClipLibrary [0].LibraryClips [currentMusicNumber], false);
		
		currentMusicNumber++;
		
		ConfigurationData.SetCurrentMusicNumber(currentMusicNumber);
	}
}
