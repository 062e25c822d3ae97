// Stand-in for Facebook's sign-in and score service, written from the game's calls. After a
// login it answers as one user of its own (an id, a name and a token); after a logout, as nobody.
// An invite prints one line; posted scores are kept across starts in the PlayerPrefs file, under a
// key of the stand-in's own, as "user=score" entries.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FBResult {
	public string Error;
	public string Text;
}

public delegate void FacebookDelegate (FBResult result);

public static class FB {
	const string ScoresKey = "Facebook stand-in scores";
	static string user;

	public static bool IsLoggedIn { get { return user != null; } }
	public static string UserId { get { return user ?? ""; } }
	public static string UserName { get { return user == null ? "" : "Tobe Player"; } }
	public static string AccessToken { get { return user == null ? "" : "token-" + user; } }

	public static void Login (string scope, FacebookDelegate callback) {
		user = "100001";
		callback(new FBResult { Text = "logged in as " + user });
	}

	public static void Logout () { user = null; }

	public static void AppRequest (string message, FacebookDelegate callback) {
		Debug.Log("Facebook invite: " + message);
		callback(new FBResult { Text = "invite sent" });
	}

	// Keeps the logged-in user's score.
	public static void PostScore (int score, FacebookDelegate callback) {
		if (user == null) { callback(new FBResult { Error = "Not logged in" }); return; }
		Dictionary<string, int> scores = Scores();
		scores[user] = score;
		PlayerPrefs.SetString(ScoresKey, string.Join(";", scores.Select(s => s.Key + "=" + s.Value)));
		callback(new FBResult { Text = score.ToString() });
	}

	// Answers the highest score posted by anyone.
	public static void GetHighscore (FacebookDelegate callback) {
		if (user == null) { callback(new FBResult { Error = "Not logged in" }); return; }
		callback(new FBResult { Text = Scores().Values.DefaultIfEmpty(0).Max().ToString() });
	}

	static Dictionary<string, int> Scores () {
		Dictionary<string, int> scores = new Dictionary<string, int>();
		foreach (string entry in PlayerPrefs.GetString(ScoresKey).Split(';', System.StringSplitOptions.RemoveEmptyEntries)) {
			string[] pair = entry.Split('=');
			scores[pair[0]] = int.Parse(pair[1]);
		}
		return scores;
	}

	internal static void Reset () { user = null; }
}
