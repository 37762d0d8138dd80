// Stand-in for the Facebook SDK: one local profile, the machine's user name, and no network.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Facebook {

	public delegate void FacebookDelegate (FBResult result);
	public delegate void InitDelegate ();
	public delegate void HideUnityDelegate (bool isGameShown);

	public enum HttpMethod { GET }


	public class FBResult {

		public string Text;

		public FBResult (string text) {
			Text = text;
		}
	}


	public static class FB {

		static HideUnityDelegate onHide;

		public static bool IsLoggedIn { get; private set; }

		public static string UserId {
			get { return "100001"; }
		}

		public static void Init (InitDelegate onInit, HideUnityDelegate onHideUnity) {
			onHide = onHideUnity;
			onInit ();
		}

		/// <summary>
		/// The login dialog covers the game while it is open.
		/// </summary>
		public static void Login (string scope, FacebookDelegate callback) {
			// Always succeeds at once, with nothing to cancel; the SDK's result waits on the
			// user's answer in the login dialog.
			onHide (false);
			IsLoggedIn = true;
			onHide (true);
			callback (new FBResult (JsonSerializer.Serialize (new { user_id = UserId })));
		}

		public static void Logout () {
			IsLoggedIn = false;
		}

		/// <summary>
		/// Answers "me?fields=a,b" with those fields of the profile.
		/// </summary>
		public static void API (string query, HttpMethod method, FacebookDelegate callback) {
			var profile = new Dictionary<string, string> { ["id"] = UserId, ["name"] = Environment.UserName };
			var fields = query.Split ('=')[1].Split (',');
			callback (new FBResult (JsonSerializer.Serialize (fields.ToDictionary (f => f, f => profile[f]))));
		}

		public static void AppRequest (string message, string[] to, object filters, string[] excludeIds, int? maxRecipients, string data, string title, FacebookDelegate callback) {
			callback (new FBResult (JsonSerializer.Serialize (new { request = DateTime.Now.Ticks.ToString (), to = to ?? new string[0] })));
		}
	}
}

namespace Facebook.MiniJSON {

	public static class Json {

		public static object Deserialize (string json) {
			// Values come back as JsonElement, not the strings and numbers MiniJSON gives.
			return JsonSerializer.Deserialize<Dictionary<string, object>> (json);
		}
	}
}
