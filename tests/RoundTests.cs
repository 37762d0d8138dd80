/*
 * Xunit facts that drive the game's scenes through scripted Run commands ("click", "mouse",
 * "wait") and then check on-screen text, canvases, time scale, bird physics and the coin and
 * progress values kept in PlayerPrefs. Each test first sets up a scene with Fresh or Scenes.Open,
 * sometimes after writing PlayerPrefs or question indexes. The Bird, Still, Hit and Shoot helpers
 * share one firing path. Shoot starts the round, aims, charges and releases. Hit then moves the
 * named arrow onto the chosen bird and waits briefly so the game can react before a test asserts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class RoundTests {

	/// <summary>
	/// First throws if no object tagged Bird has a matching correct flag, so the scene must already
	/// be open with its birds.
	/// </summary>
	static GameObject Bird (bool correct) {
		return Engine.objects.First (o => o.tag == "Bird" && o.GetComponent<Bird> ().correct == correct);
	}

	/// <summary>
	/// Holds the birds where they start, so that no other bird is near the one hit.
	/// </summary>
	static void Still () {
		// Only objects tagged Bird are stopped; the tests call this before clicking Play.
		foreach (var bird in Engine.objects.Where (o => o.tag == "Bird")) {
			bird.GetComponent<Bird> ().speed = 0;
		}
	}

	/// <summary>
	/// Puts the flying arrow on the bird.
	/// </summary>
	static void Hit (GameObject bird, string arrow) {
		Find (arrow).transform.position = bird.transform.position;
		// The 0.1 s wait lets the game handle the overlap before callers check coins or physics.
		Run ("wait 0.1");
	}

	/// <summary>
	/// Starts the round, shoots, lets the arrow fly, and puts it on the bird.
	/// </summary>
	static void Shoot (GameObject bird, string flight = "wait 0") {
		// Play starts the round, "mouse 800 810" sets the aim, and Archer down then up charges and
		// releases. The flight script runs before the arrow is moved; it defaults to no wait, and
		// one test passes "wait 1.5".
		Run ("click UI Play", "mouse 800 810", "click Archer down", "click Archer up", flight);
		// The spawned arrow is found by its instance name "Arrow(Clone)".
		Hit (bird, "Arrow(Clone)");
	}

	[Fact]
	public void StartShowsAnUnfinishedQuestionOnTheBirds () {
		Fresh ("Main");
		// Two easy progress keys are marked done, so the scene has to show an unfinished question.
		PlayerPrefs.SetInt ("e0", 1);
		PlayerPrefs.SetInt ("e2", 1);
		Scenes.Open ("Easy");
		Assert.Equal ("Sentence:\nI read a ___ at night.\nClue:\nIt has pages", Find<Text> ("Question").text);
		// Answer labels 1 to 4 read cup, book, hat, bed, so the correct answer "book" sits on
		// Bird2, which the next two asserts require to be the only correct bird.
		Assert.Equal ("cup book hat bed", string.Join (" ", Enumerable.Range (1, 4).Select (i => Find<Text> ("Answer" + i).text)));
		Assert.Equal ("Bird2", Bird (true).name);
		Assert.Single (Engine.objects, o => o.tag == "Bird" && o.GetComponent<Bird> ().correct);
	}

	[Fact]
	public void AllQuestionsDoneLoadsCongrats () {
		Fresh ("Main");
		for (int i = 0; i < 3; i++) {
			PlayerPrefs.SetInt ("h" + i, 1);
		}
		Scenes.Open ("Expert");
		// One 0.02 s wait is enough for Expert to switch to Congrats once h0, h1 and h2 are all
		// marked done.
		Run ("wait 0.02");
		Assert.Equal ("Congrats", Application.loadedLevelName);
	}

	[Fact]
	public void PlayPauseResumeAndMenu () {
		Fresh ("Medium");
		PlayerPrefs.SetInt ("mCoins", 7);
		// Before Play the game is frozen, and a Pause click does not open the Pause canvas.
		Assert.Equal (0, Time.timeScale);
		Run ("click UI Pause");
		Assert.Equal ("7", Find<Text> ("Coins").text);
		Assert.False (Find<Canvas> ("Pause").enabled);

		Run ("click UI Play");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Find ("Play").activeSelf);
		Assert.False (Find<Text> ("Question").enabled || Find<Image> ("Background").enabled);
		Run ("click UI Pause");
		Assert.True (Find<Canvas> ("Pause").enabled);
		Assert.Equal (0, Time.timeScale);
		Run ("click UI Resume");
		Assert.False (Find<Canvas> ("Pause").enabled);
		Assert.Equal (1, Time.timeScale);
		Run ("click UI Menu");
		Assert.Equal ("Main", Application.loadedLevelName);
	}

	/// <summary>
	/// Kill costs eight coins: 3 − 8 gives the expected −5, so the test expects the spend to go
	/// through below zero.
	/// </summary>
	[Fact]
	public void KillDropsAWrongBirdForEightCoins () {
		Fresh ("Expert");
		PlayerPrefs.SetInt ("eCoins", 3);
		Run ("click UI Show");
		Assert.True (Find<Canvas> ("Kill").enabled);
		Run ("click UI Hide");
		Assert.False (Find<Canvas> ("Kill").enabled);
		Run ("click UI Show", "click UI Kill");
		// The dropped bird is the one whose gravityScale became 2.5; exactly one must drop, and it
		// must be neither Bird4 nor the correct bird.
		var dropped = Enumerable.Range (1, 4).Select (i => Find ("Bird" + i)).Where (b => b.GetComponent<Rigidbody2D> ().gravityScale == 2.5f).ToList ();
		Assert.Single (dropped);
		Assert.NotEqual ("Bird4", dropped[0].name);
		Assert.False (dropped[0].GetComponent<Bird> ().correct);
		Assert.False (Find<Canvas> ("Kill").enabled || Find<Canvas> ("Pause").enabled);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (-5, PlayerPrefs.GetInt ("eCoins"));
	}

	[Fact]
	public void ArcherAimsChargesAndShoots () {
		Fresh ("Easy");
		Run ("click UI Play", "mouse 260 0");
		// Moving the mouse to (260, 0) gives an aim of −45 degrees, within 3 decimal places.
		Assert.Equal (-45, Find ("Archer").transform.rotation.eulerAngles.z, 3);
		Run ("click Archer down", "mouse 1250 450", "wait 0.2");
		// Moving the mouse while charging must not change the aim.
		Assert.Equal (-45, Find ("Archer").transform.rotation.eulerAngles.z, 3);
		Assert.True (Find<Slider> ("Power").value > 5);
		var power = Find<Archer> ("Archer").power;
		Run ("click Archer up");
		var velocity = Find<Rigidbody2D> ("Arrow(Clone)").velocity;
		// With the aim at −45 degrees, the launch speed along x is power × cos 45° ≈ power ×
		// 0.7071. Afterwards power and the slider both reset to 1.
		Assert.Equal (power * 0.7071f, velocity.x, 2);
		Assert.Equal (1, Find<Archer> ("Archer").power);
		Assert.Equal (1, Find<Slider> ("Power").value);
		Run ("wait 2");
		Assert.DoesNotContain (Engine.objects, o => o.name == "Arrow(Clone)");
	}

	[Fact]
	public void CorrectHitAddsFourAndNextGoesOn () {
		Fresh ("Main");
		// The Medium question index is set before the scene opens, so the progress key m2 is the
		// one the hit should mark.
		Questions.questionM = 2;
		Scenes.Open ("Medium");
		var bird = Bird (true);
		Shoot (bird);
		// The Correct canvas is not shown at the moment of the hit; it appears only after the 1 s
		// wait, when time is also frozen.
		Assert.False (Find<Canvas> ("Correct").enabled);
		Assert.Equal (9, PlayerPrefs.GetInt ("mCoins"));
		Assert.Equal (2.5f, bird.GetComponent<Rigidbody2D> ().gravityScale);
		Assert.True (bird.GetComponent<Animator> ().bools["Hit"]);
		Assert.True (bird.GetComponent<AudioSource> ().isPlaying);
		Run ("wait 1");
		Assert.True (Find<Canvas> ("Correct").enabled);
		Assert.Equal (0, Time.timeScale);

		Run ("click Arrow Next");
		Assert.Equal ("Medium", Application.loadedLevelName);
		// After Next, only m2 is marked done ("0 0 1"), and a different question index is chosen.
		Assert.Equal ("0 0 1", string.Join (" ", Enumerable.Range (0, 3).Select (i => PlayerPrefs.GetInt ("m" + i))));
		Assert.NotEqual (2, Questions.questionM);
	}

	[Fact]
	public void WonQuestionIsDoneWhenLeftAndEasyKeepsTotals () {
		Fresh ("Easy");
		// The question index is read before the hit, so leaving through Menu can be checked to
		// have marked exactly that easy key.
		var question = Questions.questionE;
		Shoot (Bird (true));
		Run ("wait 1");
		Assert.True (Find<Canvas> ("Correct").enabled);
		Assert.Equal ("5 5", PlayerPrefs.GetInt ("mCoins") + " " + PlayerPrefs.GetInt ("eCoins"));
		Run ("click Arrow Menu");
		Assert.Equal ("Main", Application.loadedLevelName);
		Assert.Equal (1, PlayerPrefs.GetInt ("e" + question));
	}

	[Fact]
	public void WrongHitTakesOneAndRestartKeepsTheQuestion () {
		Fresh ("Main");
		Questions.questionH = 2;
		Scenes.Open ("Expert");
		PlayerPrefs.SetInt ("eCoins", 3);
		Still ();
		// The 1.5 s flight is the wait passed to Shoot. The Expert balance then drops from 3 to 2
		// for the wrong hit.
		Shoot (Bird (false), "wait 1.5");
		Assert.Equal (2, PlayerPrefs.GetInt ("eCoins"));
		Run ("wait 1");
		Assert.True (Find<Canvas> ("Wrong").enabled);
		Assert.Equal (0, Time.timeScale);
		Run ("click Arrow Restart");
		Assert.Equal ("Expert", Application.loadedLevelName);
		// Restart reloads Expert with the same question, so the text still starts with the
		// sentence for question index 2.
		Assert.StartsWith ("Sentence:\nA baby cat", Find<Text> ("Question").text);
	}

	[Fact]
	public void WrongHitAtZeroStaysZero () {
		Fresh ("Medium");
		PlayerPrefs.SetInt ("mCoins", 0);
		Shoot (Bird (false));
		// A wrong hit with no coins leaves the balance at 0.
		Assert.Equal (0, PlayerPrefs.GetInt ("mCoins"));
	}

	[Fact]
	public void BirdsFlyWithinTheSkyFacingTheirWay () {
		Fresh ("Easy");
		Run ("click UI Play", "wait 3");
		for (int i = 1; i <= 4; i++) {
			var bird = Find ("Bird" + i).transform;
			var before = bird.position;
			Run ("wait 0.02");
			Assert.InRange (bird.position.x, -7, 7);
			// A bird moving right has y rotation 180 and otherwise 0. Its answer label must carry
			// the same rotation.
			Assert.Equal (bird.position.x > before.x ? 180 : 0, bird.rotation.eulerAngles.y);
			Assert.Equal (bird.rotation.eulerAngles, ((RectTransform) Find ("Answer" + i).transform).localEulerAngles);
		}
	}

	[Fact]
	public void EnemyShootsEveryFiveToSixSecondsAndNeverScores () {
		Fresh ("Expert");
		Still ();
		Run ("click UI Play");
		var last = Time.time;
		Run ("wait 1.02");
		// About one second after Play, the Enemy has turned away from zero rotation.
		Assert.NotEqual (0, Find ("Enemy").transform.rotation.eulerAngles.z);
		foreach (var correct in new[] { false, true }) {
			// The loop polls in 0.02 s steps until an enemy arrow exists, so the 4.95–6.05 s range
			// leaves room for that step.
			while (!Engine.objects.Any (o => o.name == "EnemyArrow(Clone)")) {
				Run ("wait 0.02");
			}
			Assert.InRange (Time.time - last, 4.95f, 6.05f);
			last = Time.time;
			// The wrong bird is hit first, then the correct one. An enemy hit drops the bird and
			// shows Correct only for the correct bird, but leaves the coins at 5 both times.
			Hit (Bird (correct), "EnemyArrow(Clone)");
			Assert.Equal (2.5f, Bird (correct).GetComponent<Rigidbody2D> ().gravityScale);
			Run ("wait 1");
			Assert.Equal (correct, Find<Canvas> ("Correct").enabled);
			Assert.Equal (5, PlayerPrefs.GetInt ("eCoins"));
			Run ("wait 1");
		}
		Assert.Equal (0, Time.timeScale);
		Run ("click EnemyArrow Next");
		// After Next, exactly one of the expert progress keys h0 to h2 is marked done.
		Assert.Equal (1, Enumerable.Range (0, 3).Sum (i => PlayerPrefs.GetInt ("h" + i)));
	}
}
