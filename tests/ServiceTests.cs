/*
 * Xunit facts for the services around the game: the back key, interstitial and banner ads,
 * background music, Facebook login and invites, Play Games leaderboards, and the certificate
 * scene. Most of them compare the text output that Run returns, and several reset static state
 * first (AdsManager.first and now, FB.Logout, PlayGamesPlatform.Instance).
 */
using System;
using System.Text.RegularExpressions;
using Facebook;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class ServiceTests {

	[Fact]
	public void BackButtonClosesPanelsQuitsAndShowsEveryThirdInterstitial () {
		AdsManager.first = true;
		Scenes.Open ("Main");
		// In Main, the first escape closes the Reset panel without quitting, and only the second
		// escape sets Engine.quit.
		Run ("click Menu Show", "key escape");
		Assert.False (Find<Canvas> ("Reset").enabled);
		Assert.False (Engine.quit);
		Run ("key escape");
		Assert.True (Engine.quit);
		Engine.quit = false;

		// With now reset to 0, the first and fourth returns to Main print the ad, and the second
		// and third print nothing. Each printed line ends with a newline, which Replace turns into
		// an extra "|".
		AdsManager.now = 0;
		var output = "";
		foreach (var scene in new[] { "Expert", "Profile", "Medium", "Easy" }) {
			Scenes.Open (scene);
			if (scene != "Profile") {
				// In game scenes, the first escape only closes the Kill canvas and keeps the scene
				// open.
				Run ("click UI Show", "key escape");
				Assert.False (Find<Canvas> ("Kill").enabled);
				Assert.Equal (scene, Application.loadedLevelName);
			}
			output += Run ("key escape") + "|";
			Assert.Equal ("Main", Application.loadedLevelName);
		}
		Assert.Equal ("Interstitial ad shown||||Interstitial ad shown||", output.Replace (Environment.NewLine, "|"));
	}

	[Fact]
	public void BannerIsRequestedOnceARun () {
		Scenes.Open ("Main");
		AdsManager.first = true;
		var output = Run ("click Menu Load Medium", "click UI Menu");
		// Loading Medium and going back to Main must produce a single banner line between them.
		Assert.Single (Regex.Matches (output, "Banner ad shown at the Top"));
	}

	[Fact]
	public void OneMusicPlaysB2AndB1InTurn () {
		Scenes.Open ("Main");
		// Opening Main twice must still leave exactly one Music object.
		Scenes.Open ("Main");
		var music = Assert.Single (Engine.objects, o => o.name == "Music").GetComponent<AudioSource> ();
		var played = "";
		// Nine characters hold three clip names, such as "b1 b2 b1 ", and the two tracks must
		// alternate.
		while (played.Length < 9) {
			var clip = music.clip;
			Run ("wait 0.02");
			if (music.clip != clip) {
				played += music.clip.name + " ";
			}
		}
		Assert.Contains (played, new[] { "b1 b2 b1 ", "b2 b1 b2 " });
	}

	[Fact]
	public void ProfileLogsInInvitesAndLogsOut () {
		FB.Logout ();
		Scenes.Open ("Profile");
		// The time scale is set to 0.5 before login so the test can check that login restores it
		// to 1. The invite before login prints nothing.
		Time.timeScale = 0.5f;
		Assert.Equal ("", Run ("click Social invite"));
		Run ("click Social login");
		Assert.Equal (Environment.UserName, Find<Text> ("Name").text);
		Assert.Equal ("200x200", Find<Image> ("Picture").sprite.name);
		Assert.Equal (1, Time.timeScale);
		Assert.Contains ("\"request\"", Run ("click Social invite"));

		Run ("click Social logout");
		Assert.Equal ("Default", Find<Image> ("Picture").sprite.name);
		Assert.Equal ("My Name", Find<Text> ("Name").text);
	}

	[Fact]
	public void LeaderboardsReportTheTotalsAfterSigningIn () {
		PlayGamesPlatform.Instance = null;
		PlayerPrefs.SetInt ("mCoins", 12);
		PlayerPrefs.SetInt ("eCoins", 30);
		Scenes.Open ("Profile");
		// Leaderboard instance cleared, so the Med click has to sign in first, then report the
		// stored medium total of 12. The Exp click reports the expert total of 30.
		Assert.Contains ("Leaderboard YOUR_MEDIUM_LEADERBOARD_ID: " + Environment.UserName + " 12", Run ("click Social Med"));
		Assert.True (Social.localUser.authenticated);
		Assert.Contains ("Leaderboard YOUR_EXPERT_LEADERBOARD_ID: " + Environment.UserName + " 30", Run ("click Social Exp"));
	}

	[Fact]
	public void CertShowsTheProfileNameWhenLoggedIn () {
		Scenes.Open ("Profile");
		Run ("click Social login");
		Scenes.Open ("Cert");
		Assert.False (Find ("Warning").activeSelf);
		Assert.Equal (Environment.UserName, Find<Text> ("MediumName").text);
		Assert.Equal (Environment.UserName, Find<Text> ("ExpertName").text);
	}
}
