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

	//	An additional player: a source of a player's kind for one object, and its fade.
	class AditionalPlayer {
		public AudioSource source;
		public string kind;
		public GameObject owner;
		public float fadeSpeed;
	}

	private Dictionary<string, AudioSource> players = new Dictionary<string, AudioSource>();
	private List<AditionalPlayer> aditionalPlayers = new List<AditionalPlayer>();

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
		foreach (AditionalPlayer player in aditionalPlayers) {
			if (player.fadeSpeed == 0) continue;
			player.source.volume = Mathf.Clamp(player.source.volume + player.fadeSpeed * Time.deltaTime, 0f, 1f);
			if (player.fadeSpeed < 0 && player.source.volume <= 0f) {
				player.source.Stop();
				player.fadeSpeed = 0;
			} else if (player.fadeSpeed > 0 && player.source.volume >= 1f) {
				player.fadeSpeed = 0;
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
		AditionalPlayer player = GetAditionalPlayer(playerName, owner);
		player.source.clip = clip;
		player.source.loop = loop;
		player.source.volume = fade > 0 ? 0f : 1f;
		player.fadeSpeed = fade > 0 ? 1f / fade : 0f;
		player.source.Play();
	}

	//	Stop the additional player of an object, fading out for the given seconds.
	public void Stop (string playerName, float fade, GameObject owner) {
		AditionalPlayer player = FindAditionalPlayer(playerName, owner);
		if (player == null) {
			return;
		}
		if (fade > 0) {
			player.fadeSpeed = -1f / fade;
		} else {
			player.source.Stop();
		}
	}

	//	Delete all additional players, before a scene change.
	public void DeleteAditionalPlayers () {
		foreach (AditionalPlayer player in aditionalPlayers) {
			player.source.Stop();
			Destroy(player.source.gameObject);
		}
		aditionalPlayers.Clear();
	}

	//	Mute a player and its additional players.
	public void SetPlayerMute (string playerName, bool mute) {
		players[playerName].mute = mute;
		foreach (AditionalPlayer player in aditionalPlayers) {
			if (player.kind == playerName) {
				player.source.mute = mute;
			}
		}
	}

	public bool GetPlayerIsPlaying (string playerName) {
		return players[playerName].isPlaying;
	}

	AditionalPlayer FindAditionalPlayer (string playerName, GameObject owner) {
		foreach (AditionalPlayer player in aditionalPlayers) {
			if (player.kind == playerName && player.owner == owner) {
				return player;
			}
		}
		return null;
	}

	AditionalPlayer GetAditionalPlayer (string playerName, GameObject owner) {
		AditionalPlayer player = FindAditionalPlayer(playerName, owner);
		if (player == null) {
			GameObject playerObj = new GameObject(playerName + " - " + owner.name);
			playerObj.transform.parent = transform;
			player = new AditionalPlayer();
			player.source = playerObj.AddComponent<AudioSource>();
			player.kind = playerName;
			player.owner = owner;
			player.source.mute = players[playerName].mute;
			aditionalPlayers.Add(player);
		}
		return player;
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
