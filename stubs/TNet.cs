// Stand-in for the TNet network library. No network is used: both players' scenes are loaded in
// one process, so a message sent to the other player reaches every other TNObject with the same uid.
using System.Collections.Generic;
using UnityEngine;

public class PlayerList {
	List<string> names = new List<string> ();

	public int size {
		get { return names.Count; }
	}

	public void Add (string name) {
		names.Add (name);
	}
}

public static class TNManager {
	// The other players in the channel.
	public static PlayerList players = new PlayerList ();
}

public class TNObject : MonoBehaviour {
	static List<TNObject> all = new List<TNObject> ();

	// The same on both players' copies of one object, set by the scene.
	public int uid;

	void Awake () {
		all.Add (this);
	}

	public void Send (string methodName, object value) {
		foreach (TNObject other in all) {
			if (other != this && other.uid == uid) other.gameObject.SendMessage (methodName, value);
		}
	}
}
