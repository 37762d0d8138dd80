/*
 * Builds every scene in code: Open installs Build as the engine's builder, and the engine calls it
 * with the scene's name when a requested load runs, after the old objects are gone. The three quiz
 * levels share Level, which returns the player's Arrow prefab so Expert can hand its enemy arrow
 * the same Correct panel. The helpers below make each object, and the GameObject constructor puts
 * it in Engine.objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the scene files would hold: each scene is built in code, its fields wired as the
/// inspector would.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Registers the scenes in build order on first use, then loads one.
	/// </summary>
	public static void Open (string scene) {
		// Runs once, since build is set inside; the list order gives the indexes that
		// LoadLevel(int) and loadedLevel use.
		if (Engine.build == null) {
			Engine.levels.AddRange (new[] { "Main", "Tutorial", "Easy", "Medium", "Expert", "Congrats", "Cert", "Profile" });
			Engine.build = Build;
		}
		Application.LoadLevel (scene);
		// The frame runs the pending load, then Awake and Start of the new scene's scripts.
		Engine.Frame ();
	}


	static void Build (string scene) {
		switch (scene) {
		case "Main":
			// One hidden panel serves both the menu's ReCanvas and the ads script's re.
			var reset = Panel ("Reset", "Reset all progress?");
			Make<Main> ("Menu").ReCanvas = reset;
			Make<AdsManager> ("Ads").re = reset;
			var music = Make<Music> ("Music");
			music.gameObject.AddComponent<AudioSource> ();
			music.b1 = new AudioClip { name = "b1", length = 5 };
			music.b2 = new AudioClip { name = "b2", length = 6 };
			break;
		case "Tutorial":
			var tutorial = Make<Tutorial> ("Tutorial");
			tutorial.p1 = Label ("Page1", "Find the word that fills the blank.").gameObject;
			tutorial.p2 = Label ("Page2", "Aim, hold to charge, let go to shoot the bird that carries it.").gameObject;
			// Page2 starts inactive, so only the first page is live at first.
			tutorial.p2.SetActive (false);
			Make<LevelLoader> ("Start");
			break;
		case "Easy":
			Level ("The ___ says meow.|A pet that purrs|cat|dog|cow|hen|1",
				"I read a ___ at night.|It has pages|cup|book|hat|bed|2",
				"The ___ is hot and bright.|It shines by day|moon|car|sun|egg|3");
			break;
		case "Medium":
			Level ("We ___ in the pool.|Move through water|run|sing|eat|swim|4",
				"A ___ has four legs and barks.|A pet that fetches|dog|fish|bird|frog|1",
				"I brush my ___ every morning.|You smile with them|feet|teeth|hands|ears|2");
			break;
		case "Expert":
			var shot = Level ("The opposite of happy is ___.|How you feel when you cry|glad|tall|sad|fast|3",
				"Leaves fall in ___.|The season after summer|spring|winter|June|autumn|4",
				"A baby cat is called a ___.|It is small and soft|kitten|puppy|calf|chick|1");
			var enemy = Make<Enemy> ("Enemy", -8, -1.5f);
			enemy.instPos = enemy.transform;
			var enemyArrow = Prefab<ArrowEnemy> ("EnemyArrow");
			// The enemy's arrow prefab gets the same Correct panel as the player's Arrow.
			enemyArrow.correctCanvas = shot.correctCanvas;
			enemy.arrow = enemyArrow.gameObject;
			break;
		case "Congrats":
			Make<Congrats> ("Congrats");
			break;
		case "Cert":
			var cert = Make<Cert> ("Cert");
			// Medium labels sit at x -3 and Expert labels at x 3, in rows y 1, 0 and -1, all empty
			// at first.
			cert.mCoins = Label ("MediumCoins", "", -3, 1);
			cert.mTitle = Label ("MediumTitle", "", -3, 0);
			cert.mName = Label ("MediumName", "", -3, -1);
			cert.eCoins = Label ("ExpertCoins", "", 3, 1);
			cert.eTitle = Label ("ExpertTitle", "", 3, 0);
			cert.eName = Label ("ExpertName", "", 3, -1);
			cert.Warning = Label ("Warning", "Log in on the profile to see your name.", 0, -3).gameObject;
			break;
		case "Profile":
			var social = Make<eSocial> ("Social");
			social.dPP = new Sprite { name = "Default" };
			social.pP = Make<Image> ("Picture", 0, 2);
			social.pP.sprite = social.dPP;
			social.uN = Label ("Name", "My Name");
			Make<AdsManager> ("Ads");
			break;
		}
	}


	/// <summary>
	/// A level: the question, four birds with their labels, the archer with the Arrow prefab, and
	/// the panels. Each row is sentence|clue|answer1..answer4|correct.
	/// </summary>
	static Arrow Level (params string[] rows) {
		// Each row needs seven cells or reading one throws, and the last cell must parse as an
		// int; in these rows it counts from 1, as swim, the fourth answer, ends its row in 4.
		var cells = rows.Select (r => r.Split ('|')).ToArray ();
		var camera = Make<Camera> ("Camera");
		// The tag lets Camera.main find this camera; z -10 sets it ten units back from the z 0
		// plane where Make puts objects.
		camera.gameObject.tag = "MainCamera";
		camera.transform.position = new Vector3 (0, 0, -10);
		var questions = camera.gameObject.AddComponent<Questions> ();
		questions.q = Label ("Question", "", 0, 4);
		questions.questions = cells.Select (c => c[0]).ToArray ();
		questions.clues = cells.Select (c => c[1]).ToArray ();
		questions.answer1 = cells.Select (c => c[2]).ToArray ();
		questions.answer2 = cells.Select (c => c[3]).ToArray ();
		questions.answer3 = cells.Select (c => c[4]).ToArray ();
		questions.answer4 = cells.Select (c => c[5]).ToArray ();
		questions.correct = cells.Select (c => int.Parse (c[6])).ToArray ();

		var birds = new GameObject[4];
		var labels = new Text[4];
		for (int i = 0; i < 4; i++) {
			// x = -6 + 4i puts the columns at -6, -2, 2 and 6, with each label half a unit above
			// its bird.
			labels[i] = Label ("Answer" + (i + 1), "", -6 + 4 * i, 2.5f);
			var bird = Make<Bird> ("Bird" + (i + 1), -6 + 4 * i, 2);
			bird.gameObject.tag = "Bird";
			// The cast holds because Label builds on a RectTransform.
			bird.text = (RectTransform) labels[i].transform;
			bird.anim = bird.gameObject.AddComponent<Animator> ();
			bird.speed = 2;
			// Zero gravity stops the physics step from pulling the birds down, so only velocity
			// moves them.
			bird.gameObject.AddComponent<Rigidbody2D> ().gravityScale = 0;
			bird.gameObject.AddComponent<Collider2D> ();
			bird.gameObject.AddComponent<AudioSource> ().clip = new AudioClip { name = "hit", length = 0.5f };
			birds[i] = bird.gameObject;
		}
		questions.aB1 = labels[0];
		questions.aB2 = labels[1];
		questions.aB3 = labels[2];
		questions.aB4 = labels[3];
		questions.b1 = birds[0];
		questions.b2 = birds[1];
		questions.b3 = birds[2];
		questions.b4 = birds[3];

		var ui = Make<UI> ("UI");
		ui.question = questions.q;
		ui.backGround = Make<Image> ("Background");
		ui.but = Label ("Play", "Play", 0, -1).gameObject;
		ui.birds = birds;
		ui.coinsText = Label ("Coins", "", 7, 4);
		ui.pauseCanvas = Panel ("Pause", "Paused");
		ui.killCanvas = Panel ("Kill", "Drop a wrong bird for 8 coins?");
		var correctPanel = Panel ("Correct", "Well done!");
		var wrongPanel = Panel ("Wrong", "Try again!");

		var archer = Make<Archer> ("Archer", -8, -3);
		archer.power = 1;
		archer.slider = Make<Slider> ("Power", -8, -4);
		archer.slider.value = 1;
		archer.instPos = archer.transform;
		var arrow = Prefab<Arrow> ("Arrow");
		arrow.wrongCanvas = wrongPanel;
		arrow.correctCanvas = correctPanel;
		archer.arrow = arrow.gameObject;

		Make<AdsManager> ("Ads").re = ui.killCanvas;
		return arrow;
	}


	/// <summary>
	/// new() is needed because AddComponent creates the component itself.
	/// </summary>
	static T Make<T> (string name, float x = 0, float y = 0) where T : Component, new () {
		var component = new GameObject (name).AddComponent<T> ();
		component.transform.position = new Vector3 (x, y, 0);
		return component;
	}


	static Text Label (string name, string text, float x = 0, float y = 0) {
		// Adding a RectTransform replaces the plain Transform that the GameObject constructor
		// gave.
		var label = Make<RectTransform> (name, x, y).gameObject.AddComponent<Text> ();
		label.text = text;
		return label;
	}


	static Canvas Panel (string name, string text) {
		var panel = Label (name, text).gameObject.AddComponent<Canvas> ();
		// Hidden until a script enables the Canvas; show prints the panel as hidden while still
		// printing its text.
		panel.enabled = false;
		return panel;
	}


	/// <summary>
	/// A prefab is an inactive object of the scene, with a body and a collider.
	/// </summary>
	static T Prefab<T> (string name) where T : Component, new () {
		var prefab = Make<T> (name);
		prefab.gameObject.AddComponent<Rigidbody2D> ();
		prefab.gameObject.AddComponent<Collider2D> ();
		// Inactive, so the engine runs none of its scripts, physics or collisions; Instantiate
		// makes active copies.
		prefab.gameObject.SetActive (false);
		return prefab;
	}
}
