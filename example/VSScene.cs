// Plays the Unity engine's part: loads one player's VS menu scene in code, setting each
// [SerializeField] field as loading the scene does, and sends the engine's messages to it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class VSScene {

	/// <summary>
	/// Each name in colorNames matches the entry of colors at the same index, and Colour relies on
	/// that.
	/// </summary>
	public static readonly string[] colorNames = { "red", "green", "blue", "white" };
	public static readonly Color[] colors = { new Color (1, 0, 0), new Color (0, 1, 0), new Color (0, 0, 1), new Color (1, 1, 1) };

	public readonly bool isLocal;
	public readonly VSMenu menu;
	public readonly GameObject banner;
	/// <summary>
	/// Maps each serialized VSMenu field name to the value this scene gave it, so Get and Status
	/// can read the menu's widgets by field name.
	/// </summary>
	public readonly Dictionary<string, object> fields = new Dictionary<string, object> ();
	/// <summary>
	/// Every object this scene creates, in creation order; Send delivers each message in this
	/// order.
	/// </summary>
	List<GameObject> objects = new List<GameObject> ();

	public VSScene (bool isLocal) {
		this.isLocal = isLocal;
		menu = Add<VSMenu> ("VSMenu");
		// The menu's object also carries a VSMenuManager, so a message sent to it reaches both
		// components.
		menu.gameObject.AddComponent<VSMenuManager> ();

		// Blank placeholders for the team logos.
		Texture[] teams = new Texture[4];
		string[] teamNames = { "Lions", "Eagles", "Sharks", "Wolves" };
		for (int i = 0; i < teams.Length; i++) {
			teams[i] = new Texture2D (256, 256) { name = teamNames[i] };
		}

		// The UITexture fields are numbered 1, 2, 3… in the order GetFields gives them. When both
		// scenes get the same order, each logo has the same uid in the host and guest, which is
		// how TNObject.Send finds the other player's copy.
		int uid = 0;
		foreach (FieldInfo field in typeof (VSMenu).GetFields (BindingFlags.NonPublic | BindingFlags.Instance)) {
			if (field.GetCustomAttribute<SerializeField> () == null) continue;
			object value;
			// The case is chosen by the type's short name, so an array field is matched as
			// "Color[]". Any type not listed, such as the team texture array, gets the teams.
			switch (field.FieldType.Name) {
			case "GameObject":
				value = Add (field.Name);
				break;
			case "UITexture":
				// Every logo starts with the first team, Lions.
				value = Logo (field.Name, ++uid, teams[0]);
				break;
			case "UISprite":
				value = Add<UISprite> (field.Name);
				((UISprite)value).color = colors[0];
				break;
			case "UILabel":
				value = Add<UILabel> (field.Name);
				break;
			case "Material":
				value = new Material ();
				break;
			case "Color[]":
				value = colors;
				break;
			default:
				value = teams;
				break;
			}
			field.SetValue (menu, value);
			fields[field.Name] = value;
		}
		// The custom screen starts hidden, so Status shows the squad screen until a button changes
		// it.
		Get<GameObject> ("customScreen").SetActive (false);

		MoreGamersListener listener = Add<MoreGamersListener> ("Banner");
		banner = listener.gameObject;
		// The banner listener's private fields are set by reflection to widgets on its own object.
		Set (listener, "uiEventTrigger", banner.AddComponent<UIEventTrigger> ());
		Set (listener, "uiTexture", banner.AddComponent<UITexture> ());
		Set (listener, "m_debug", true);

		// VSMenu.isLocal is static and shared by both scenes, so it is set to this scene's role
		// just before the menu sees its first messages.
		VSMenu.isLocal = isLocal;
		// The three start-up messages go to every object in this order. TNObject registers itself
		// in Awake, before any Start runs.
		Send ("Awake");
		Send ("OnEnable");
		Send ("Start");
	}

	GameObject Add (string name) {
		GameObject gameObject = new GameObject (name);
		objects.Add (gameObject);
		return gameObject;
	}

	T Add<T> (string name) where T : Component, new () {
		return Add (name).AddComponent<T> ();
	}

	UITexture Logo (string name, int uid, Texture team) {
		UITexture logo = Add<UITexture> (name);
		// Only the squad logos get a team texture, a networked id and a sync script. The custom
		// logos keep a null texture, which Team reports as "none".
		if (name.EndsWith ("SquadLogo")) {
			logo.mainTexture = team;
			logo.gameObject.AddComponent<TNObject> ().uid = uid;
			Set (logo.gameObject.AddComponent<SquadTextureSync> (), "menu", menu);
		}
		return logo;
	}

	static void Set (object target, string field, object value) {
		// A name that is not a private instance field of the target's runtime type makes GetField
		// return null, and SetValue then throws NullReferenceException.
		target.GetType ().GetField (field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue (target, value);
	}

	public T Get<T> (string field) {
		// An unknown name throws KeyNotFoundException, and asking for the wrong type throws
		// InvalidCastException.
		return (T)fields[field];
	}

	public void Send (string message) {
		foreach (GameObject gameObject in objects) gameObject.SendMessage (message);
	}

	// A button that calls the menu's method; each player's own process holds its isLocal.
	public void Press (string method) {
		VSMenu.isLocal = isLocal;
		menu.gameObject.SendMessage (method);
	}

	public string Team (string logo) {
		Texture team = Get<UITexture> (logo).mainTexture;
		return team == null ? "none" : team.name;
	}

	string Colour (string sprite) {
		return colorNames[Array.IndexOf (colors, Get<UISprite> (sprite).color)];
	}

	/// <summary>
	/// The four colours are listed as local top/bottom, then visitor top/bottom. The custom logos
	/// are shown only while the custom screen is active.
	/// </summary>
	public string Status () {
		return string.Format ("{0}: local {1}, visitor {2}, colours {3}/{4} {5}/{6}, play {7}, {8}",
			isLocal ? "host" : "guest", Team ("localSquadLogo"), Team ("visitorSquadLogo"),
			Colour ("localTop"), Colour ("localBottom"), Colour ("visitorTop"), Colour ("visitorBottom"),
			Get<GameObject> ("buttonPlay").activeSelf ? "shown" : "hidden",
			Get<GameObject> ("customScreen").activeSelf ? "custom screen " + Team ("localCustom") + " " + Team ("visitorCustom") : "squad screen");
	}
}
