// Stand-in for the Unity engine's WWW and WWWForm: the request goes to the web API's stand-in at once.
using System.Collections.Generic;

namespace UnityEngine {

	public class WWWForm {
		public Dictionary<string, string> fields = new Dictionary<string, string> ();

		public void AddField (string fieldName, string value) { fields[fieldName] = value; }
		public void AddField (string fieldName, int i) { AddField (fieldName, i.ToString ()); }
	}

	public class WWW {
		public string text;
		public string error;

		public WWW (string url, WWWForm form) {
			text = WebApi.Answer (url, form, out error);
		}
	}
}
