// Stand-in for the NGUI widgets: they only hold the values set on them; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UITexture : MonoBehaviour {
	public int width;
	public int height;
	public Texture mainTexture;
}

public class UISprite : MonoBehaviour {
	public Color color;
}

public class UILabel : MonoBehaviour {
}

public class EventDelegate {
	public delegate void Callback ();

	Callback callback;

	public EventDelegate (Callback call) {
		callback = call;
	}

	public void Execute () {
		callback ();
	}
}

public class UIEventTrigger : MonoBehaviour {
	public List<EventDelegate> onClick = new List<EventDelegate> ();

	// The message NGUI sends a widget when it is tapped.
	void OnClick () {
		foreach (EventDelegate del in onClick) del.Execute ();
	}
}
