/*
 * Shows the player's Medium and Expert coin totals with a rank title for each. When the player is
 * signed in to Facebook, it hides the warning and fills both name fields from the Graph API reply.
 * Escape returns to the Main scene.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using Facebook;
using Facebook.MiniJSON;
using UnityEngine.UI;

public class Cert : MonoBehaviour {

	public Text mCoins;
	public Text eCoins;
	public Text mTitle;
	public Text eTitle;
	public Text mName;
	public Text eName;
	
	public GameObject Warning;

	// Use this for initialization
	void Start () {
		if (FB.IsLoggedIn) {
			Warning.SetActive (false);
			FB.API ("me?fields=name", HttpMethod.GET, loadUN);
		}

		// An unsaved total reads as 5, the same default used wherever coins are changed.
		mCoins.text = "" + PlayerPrefs.GetInt ("mCoins", 5);

		// Titles step every 80 coins: under 80 is Beginner, 250 falls in the 240 to 319 band and
		// gets Diligent Kid, and 640 or more is The Legend.
		if (PlayerPrefs.GetInt ("mCoins", 5) < 80) {
			mTitle.text = "Beginner";
		}else if (PlayerPrefs.GetInt ("mCoins", 5) < 160){
			mTitle.text = "New Student";
		}else if (PlayerPrefs.GetInt ("mCoins", 5) < 240){
			mTitle.text = "Cool Kid";
		}else if (PlayerPrefs.GetInt ("mCoins", 5) < 320){
			mTitle.text = "Diligent Kid";
		}else if (PlayerPrefs.GetInt ("mCoins", 5) < 400){
			mTitle.text = "Smart Kid";
		}else if (PlayerPrefs.GetInt ("mCoins", 5) < 480){
			mTitle.text = "Expert Kid";
		}else if (PlayerPrefs.GetInt ("mCoins", 5) < 560){
			mTitle.text = "Top Student";
		}else if (PlayerPrefs.GetInt ("mCoins", 5) < 640){
			mTitle.text = "The Genius";
		}else {
			mTitle.text = "The Legend";
		}



		eCoins.text = "" + PlayerPrefs.GetInt ("eCoins", 5);
		
		// These use the same 80-coin bands as the Medium title above.
		if (PlayerPrefs.GetInt ("eCoins", 5) < 80) {
			eTitle.text = "Beginner";
		}else if (PlayerPrefs.GetInt ("eCoins", 5) < 160){
			eTitle.text = "New Student";
		}else if (PlayerPrefs.GetInt ("eCoins", 5) < 240){
			eTitle.text = "Cool Kid";
		}else if (PlayerPrefs.GetInt ("eCoins", 5) < 320){
			eTitle.text = "Diligent Kid";
		}else if (PlayerPrefs.GetInt ("eCoins", 5) < 400){
			eTitle.text = "Smart Kid";
		}else if (PlayerPrefs.GetInt ("eCoins", 5) < 480){
			eTitle.text = "Expert Kid";
		}else if (PlayerPrefs.GetInt ("eCoins", 5) < 560){
			eTitle.text = "Top Student";
		}else if (PlayerPrefs.GetInt ("eCoins", 5) < 640){
			eTitle.text = "The Genius";
		}else {
			eTitle.text = "The Legend";
		}


	}
	

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("Main");
		}
	}



	/// <summary>
	/// Leaves both names unchanged when the reply is not a JSON object or has no name.
	/// </summary>
	void loadUN (FBResult result){
		var data = Json.Deserialize(result.Text) as IDictionary;
		if (data == null || data["name"] == null) {
			return;
		}
		mName.text = data["name"].ToString();
		eName.text = data["name"].ToString();
	}
}
