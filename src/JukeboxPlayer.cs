using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's sound player, on the "Jukebox" object. Its children "Music", "Sound Effect" and
/// "In Game Sound Effect" each hold the AudioSource of that player; additional players are made
/// per owner object for looping sounds such as sliding and pushing. Clips are found by name in
/// audioClipLibrary, whose first library holds the music.
/// </summary>
public class JukeboxPlayer : MonoBehaviour {

	[System.Serializable]
	public class ClipLibrary {
		public string Name;
		public List<AudioClip> LibraryClips = new List<AudioClip>();
	}

	public List<ClipLibrary> audioClipLibrary = new List<ClipLibrary>();

	private Dictionary<string, AudioSource> players = new Dictionary<string, AudioSource>();
	private List<AudioSource> aditionalPlayers = new List<AudioSource>();
	private Dictionary<AudioSource, string> aditionalPlayerKind = new Dictionary<AudioSource, string>();
	private Dictionary<AudioSource, GameObject> aditionalPlayerOwner = new Dictionary<AudioSource, GameObject>();
	private Dictionary<AudioSource, float> fadeSpeed = new Dictionary<AudioSource, float>();

	void Awake () {
		foreach (string playerName in new string[] {"Music", "Sound Effect", "In Game Sound Effect"}) {
			players[playerName] = transform.Find(playerName).GetComponent<AudioSource>();
		}

		// The stored settings decide the mute of every player from the start of each scene.
		SetPlayerMute("Music", !ConfigurationData.GetMusicEnable());
		SetPlayerMute("Sound Effect", !ConfigurationData.GetSoundEnable());
		SetPlayerMute("In Game Sound Effect", !ConfigurationData.GetSoundEnable());
	}

	void Update () {
		// Fades the additional players in, or out and then stops them.
		foreach (AudioSource source in aditionalPlayers.ToArray()) {
			if (!fadeSpeed.ContainsKey(source)) continue;
			source.volume = Mathf.Clamp(source.volume + fadeSpeed[source] * Time.deltaTime, 0f, 1f);
			if (fadeSpeed[source] < 0 && source.volume <= 0f) {
				source.Stop();
				fadeSpeed.Remove(source);
			} else if (fadeSpeed[source] > 0 && source.volume >= 1f) {
				fadeSpeed.Remove(source);
			}
		}
	}

	/*	Play a clip on a player.
	 	@param:
	 		restart: true starts the clip again even while it plays; false leaves it playing.
	 */
	public void Play (string playerName, string clipName, bool restart) {
		Play(playerName, GetClip(clipName), restart);
	}

	public void Play (string playerName, AudioClip clip, bool restart) {
		if (clip == null) {
			return;
		}
		AudioSource source = players[playerName];
		if (!restart && source.isPlaying && source.clip == clip) {
			return;
		}
		source.clip = clip;
		source.loop = false;
		source.Play();
	}

	/*	Play a clip for an object on an additional player of the player's kind.
	 	@param:
	 		loop: if the clip repeats until Stop.
	 		fade: seconds to fade in.
	 */
	public void Play (string playerName, string clipName, bool loop, float fade, GameObject owner) {
		AudioClip clip = GetClip(clipName);
		if (clip == null) {
			return;
		}
		AudioSource source = GetAditionalPlayer(playerName, owner);
		source.clip = clip;
		source.loop = loop;
		source.volume = fade > 0 ? 0f : 1f;
		if (fade > 0) {
			fadeSpeed[source] = 1f / fade;
		}
		source.Play();
	}

	//	Stop the additional player of an object, fading out for the given seconds.
	public void Stop (string playerName, float fade, GameObject owner) {
		foreach (AudioSource source in aditionalPlayers) {
			if (aditionalPlayerKind[source] == playerName && aditionalPlayerOwner[source] == owner) {
				if (fade > 0) {
					fadeSpeed[source] = -1f / fade;
				} else {
					source.Stop();
				}
			}
		}
	}

	//	Delete all additional players, before a scene change.
	public void DeleteAditionalPlayers () {
		foreach (AudioSource source in aditionalPlayers) {
			source.Stop();
			Destroy(source.gameObject);
		}
		aditionalPlayers.Clear();
		aditionalPlayerKind.Clear();
		aditionalPlayerOwner.Clear();
		fadeSpeed.Clear();
	}

	//	Mute a player and its additional players.
	public void SetPlayerMute (string playerName, bool mute) {
		players[playerName].mute = mute;
		foreach (AudioSource source in aditionalPlayers) {
			if (aditionalPlayerKind[source] == playerName) {
				source.mute = mute;
			}
		}
	}

	public bool GetPlayerIsPlaying (string playerName) {
		return players[playerName].isPlaying;
	}

	AudioSource GetAditionalPlayer (string playerName, GameObject owner) {
		foreach (AudioSource source in aditionalPlayers) {
			if (aditionalPlayerKind[source] == playerName && aditionalPlayerOwner[source] == owner) {
				return source;
			}
		}
		GameObject playerObj = new GameObject(playerName + " - " + owner.name);
		playerObj.transform.parent = transform;
		AudioSource newSource = playerObj.AddComponent<AudioSource>();
		newSource.mute = players[playerName].mute;
		aditionalPlayers.Add(newSource);
		aditionalPlayerKind[newSource] = playerName;
		aditionalPlayerOwner[newSource] = owner;
		return newSource;
	}

	AudioClip GetClip (string clipName) {
		foreach (ClipLibrary library in audioClipLibrary) {
			foreach (AudioClip clip in library.LibraryClips) {
				if (clip.name == clipName) {
					return clip;
				}
			}
		}
		Debug.LogError("Jukebox: no clip named " + clipName);
		return null;
	}
}
