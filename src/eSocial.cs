/*
 * Handles the menu's social features: Facebook sign-in, profile picture and name, invites and
 * sign-out, plus Google Play Games leaderboards for the Medium and Expert coin totals. When a
 * Facebook session already exists, Awake loads the picture and name the same way AuthCallback does
 * after a fresh sign-in.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using Facebook;
using Facebook.MiniJSON;

using UnityEngine.UI;

public class eSocial : MonoBehaviour {

	public Sprite dPP;
	
	public Image pP;
	public Text uN;
	
	public Text tex;


	void Awake () {
		
		// SetInit runs once the SDK is ready, and OnHideUnity runs whenever the SDK hides or shows
		// the game.
		FB.Init(SetInit, OnHideUnity);
		
		if (FB.IsLoggedIn) {
			StartCoroutine("load");
			FB.API("me?fields=name", HttpMethod.GET, loadUN);
		}



		// Builds a default client configuration and makes Play Games the platform behind the
		// Social calls below.
		GooglePlayGames.BasicApi.PlayGamesClientConfiguration config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder ().Build ();

		GooglePlayGames.PlayGamesPlatform.InitializeInstance (config);
		GooglePlayGames.PlayGamesPlatform.Activate ();

	}

	
	private void SetInit()
	{
		enabled = true; // "enabled" is a property inherited from MonoBehaviour


	}
	
	
	private void OnHideUnity(bool isGameShown)
	{
		if (!isGameShown)
		{
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = 1;
		}
	}


	public void login() {
		if (!FB.IsLoggedIn) {
			FB.Login ("public_profile", AuthCallback);
		}
	}

	public void Med () {

		// Reports the Medium coin total, defaulting to 5, and opens the leaderboard only if the
		// report succeeds. A player who is not signed in is authenticated first, and a failed
		// sign-in does nothing.
		if (Social.localUser.authenticated) {     

			Social.ReportScore(PlayerPrefs.GetInt("mCoins", 5), "YOUR_MEDIUM_LEADERBOARD_ID", 
			                   (bool reported) => {
				if (reported) {
					GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_MEDIUM_LEADERBOARD_ID");     
				}
			});

		}else {
			Social.localUser.Authenticate ((bool success) => {
				if (success) {
					Social.ReportScore(PlayerPrefs.GetInt("mCoins", 5), "YOUR_MEDIUM_LEADERBOARD_ID", 
					                   (bool reported) => {
						if (reported) {
							GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_MEDIUM_LEADERBOARD_ID");     
						}
					});
				}
			});
		}

	}


	public void Exp () {

		// Same flow as Med, using the Expert total and leaderboard.
		if (Social.localUser.authenticated) {     
			
			Social.ReportScore(PlayerPrefs.GetInt("eCoins", 5), "YOUR_EXPERT_LEADERBOARD_ID", 
			                   (bool reported) => {
				if (reported) {
					GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_EXPERT_LEADERBOARD_ID");     
				}
			});
			
		}else {
			Social.localUser.Authenticate ((bool success) => {
				if (success) {
					Social.ReportScore(PlayerPrefs.GetInt("eCoins", 5), "YOUR_EXPERT_LEADERBOARD_ID", 
					                   (bool reported) => {
						if (reported) {
							GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_EXPERT_LEADERBOARD_ID");    
						}
					});
				}
			});
		}
		
	}
	 



	void AuthCallback (FBResult result) {
		if (FB.IsLoggedIn) {
			StartCoroutine("load");
			FB.API("me?fields=name", HttpMethod.GET, loadUN);
		}
	}



	/// <summary>
	/// Downloads the signed-in user's large profile picture into a 200 by 200 texture and shows it
	/// as a centred sprite in pP.
	/// </summary>
	IEnumerator load (){
		WWW www = new WWW("https://graph.facebook.com/" + FB.UserId + "/picture?type=large");
		Texture2D texture = new Texture2D(200, 200, TextureFormat.ARGB32, false);
		yield return www;
		pP.sprite = Sprite.Create(texture, new Rect(0, 0, 200, 200), new Vector2(0.5f, 0.5f));
		www.LoadImageIntoTexture(texture);

	}


	/// <summary>
	/// Leaves the name unchanged when the reply is not a JSON object or has no name.
	/// </summary>
	void loadUN (FBResult result){
		var data = Json.Deserialize(result.Text) as IDictionary;
		if (data == null || data["name"] == null) {
			return;
		}
		uN.text = data["name"].ToString();
	}



	/// <summary>
	/// Sends an app request with a fixed message and no preset recipients or filters; LogCallback
	/// only writes the reply text to the log.
	/// </summary>
	public void invite () {
		if (FB.IsLoggedIn) {	
			FB.AppRequest(
				"Come play this great game!",
				null,
				null,
				null,
				null,
				string.Empty,
				string.Empty,
				LogCallback
				);
		}
	}

	private void LogCallback(FBResult response) {
		Debug.Log(response.Text);
	}


	/// <summary>
	/// Restores the default picture and placeholder name after signing out.
	/// </summary>
	public void logout () {
		FB.Logout ();
		pP.sprite = dPP;
		uN.text = "My Name";
	}
	
}
