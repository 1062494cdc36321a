using UnityEngine;

/// <summary>
/// Shows the squad picked on this logo on the other player's copy of it.
/// </summary>
public class SquadTextureSync : MonoBehaviour {

	[SerializeField] VSMenu menu;

	int id;

	/// <summary>
	/// Setting it sends the index to the other player's copy of this logo.
	/// </summary>
	public int textureId {
		get { return id; }
		set {
			id = value;
			GetComponent<TNObject> ().Send ("ShowTexture", value);
		}
	}

	// Called by the other player: shows the team without sending it back.
	void ShowTexture (int index) {
		id = index;
		GetComponent<UITexture> ().mainTexture = menu.Teams[index];
	}
}
