/*
 * Plays the menu, tutorial, congrats and cert scenes through Play's own commands and checks scene
 * names, panel flags, saved ints and label texts. The tests share the engine's static objects and
 * PlayerPrefs, so each test opens its scene before checking it.
 */
using Facebook;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MenuTests {

	[Fact]
	public void LoadOpensSceneByName () {
		Scenes.Open ("Main");
		// The command's frame runs the requested load before the assert reads the scene name.
		Run ("click Menu Load Tutorial");
		Assert.Equal ("Tutorial", Application.loadedLevelName);
		Run ("click Start Load Easy");
		Assert.Equal ("Easy", Application.loadedLevelName);
	}

	[Fact]
	public void ResetPanelOpensClosesAndResetsProgress () {
		Scenes.Open ("Main");
		Run ("click Menu Show");
		// Find takes the last object of that name, which is the newest after reloads.
		Assert.True (Find<Canvas> ("Reset").enabled);
		Run ("click Menu Hide");
		Assert.False (Find<Canvas> ("Reset").enabled);

		PlayerPrefs.SetInt ("mCoins", 40);
		PlayerPrefs.SetInt ("eCoins", 2);
		PlayerPrefs.SetInt ("e1", 1);
		PlayerPrefs.SetInt ("m199", 1);
		PlayerPrefs.SetInt ("h0", 1);
		Run ("click Menu Reset");
		Assert.Equal (5, PlayerPrefs.GetInt ("mCoins"));
		Assert.Equal (5, PlayerPrefs.GetInt ("eCoins"));
		// GetInt gives 0 for missing keys, so the sum checks that these keys are gone or zero.
		Assert.Equal (0, PlayerPrefs.GetInt ("e1") + PlayerPrefs.GetInt ("m199") + PlayerPrefs.GetInt ("h0"));
	}

	[Fact]
	public void RatePrintsStorePage () {
		Scenes.Open ("Main");
		Assert.Contains ("https://play.google.com/store/apps/details?id=com.example.firstgradevocabularyarrow", Run ("click Menu Rate"));
	}

	[Fact]
	public void TutorialTurnsThePageAndBackReturnsToMain () {
		Scenes.Open ("Tutorial");
		Run ("click Tutorial Play");
		Assert.False (Find ("Page1").activeSelf);
		Assert.True (Find ("Page2").activeSelf);
		// key runs two frames, so a load that the key's frame requests has run before the assert.
		Run ("key escape");
		Assert.Equal ("Main", Application.loadedLevelName);
	}

	[Fact]
	public void CongratsHomeReturnsToMain () {
		Scenes.Open ("Congrats");
		Run ("click Congrats Home");
		Assert.Equal ("Main", Application.loadedLevelName);
	}

	[Fact]
	public void CertShowsTotalsWithRankTitles () {
		// Logged out, so the Warning stays active.
		FB.Logout ();
		PlayerPrefs.SetInt ("mCoins", 79);
		PlayerPrefs.SetInt ("eCoins", 640);
		Scenes.Open ("Cert");
		Assert.Equal ("79", Find<Text> ("MediumCoins").text);
		Assert.Equal ("Beginner", Find<Text> ("MediumTitle").text);
		Assert.Equal ("640", Find<Text> ("ExpertCoins").text);
		Assert.Equal ("The Legend", Find<Text> ("ExpertTitle").text);
		Assert.True (Find ("Warning").activeSelf);

		PlayerPrefs.SetInt ("eCoins", 80);
		Scenes.Open ("Cert");
		Assert.Equal ("New Student", Find<Text> ("ExpertTitle").text);
		Run ("key escape");
		Assert.Equal ("Main", Application.loadedLevelName);
	}
}
