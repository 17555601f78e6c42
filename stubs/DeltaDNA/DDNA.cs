// Stand-in for the deltaDNA analytics SDK: recorded events are kept in a list and printed.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DeltaDNA {

	public class Singleton<T> where T : new() {
		static T instance;
		public static T Instance { get { return instance ??= new T (); } }
	}

	public class DDNA : Singleton<DDNA> {
		public const string AUTO_GENERATED_USER_ID = null;
		public string ClientVersion;
		public List<string> events = new List<string> ();

		public void StartSDK (string envKey, string collectURL, string engageURL, string userID) {
			Debug.Log ("deltaDNA starts, client version " + ClientVersion);
		}

		/// <summary>
		/// The event is only stored and logged here; the real SDK queues it for upload to its
		/// collect service.
		/// </summary>
		public void RecordEvent (string eventName, EventBuilder eventParams) {
			events.Add (eventName + eventParams);
			Debug.Log ("deltaDNA event " + events.Last ());
		}
	}

	public class EventBuilder {
		List<string> parameters = new List<string> ();

		public EventBuilder AddParam (string key, object value) {
			parameters.Add (" " + key + "=" + value);
			return this;
		}

		public override string ToString () { return string.Concat (parameters); }
	}
}
