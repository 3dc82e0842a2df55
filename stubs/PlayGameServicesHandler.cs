// Stand-in for the Play Games sign-in and social plug-in: signing in always succeeds here, and the
// achievements and the leaderboard score it is given are kept in memory and written out on demand.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum SignInEvent { None }

public class PlayGameServicesHandler : MonoBehaviour
{
	public static PlayGameServicesHandler Instance;
	public static event Action<bool> PlayGamesSignInEvent;
	public bool IsSignedIn;
	List<int> achievements = new List<int>();
	long score;

	void Awake()
	{
		Instance = this;
	}

	public void AuthenticateOrLogin(SignInEvent signInEvent)
	{
		IsSignedIn = true;
		Debug.Log("play games: signed in");
		PlayGamesSignInEvent?.Invoke(true);
	}

	public void PlayGamesButtonClick()
	{
		if (!IsSignedIn) {
			AuthenticateOrLogin(SignInEvent.None);
			return;
		}
		IsSignedIn = false;
		Debug.Log("play games: signed out");
		PlayGamesSignInEvent?.Invoke(false);
	}

	public void UnlockAchievement(int id)
	{
		if (!achievements.Contains(id)) {
			achievements.Add(id);
			Debug.Log("play games: achievement " + id + " unlocked");
		}
	}

	public void PushScoreToLeaderBoard(long value)
	{
		if (value != score) {
			score = value;
			Debug.Log("play games: score " + value + " submitted");
		}
	}

	public void ShowAcheivements() { Debug.Log("play games: achievements " + string.Join(",", achievements)); }
	public void ShowLeaderBoard() { Debug.Log("play games: leaderboard score " + score); }
}
