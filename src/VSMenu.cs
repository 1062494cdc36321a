/*
 * Runs the versus setup menu, where each side cycles through the teams logo textures and the
 * teamColor palette for its logo's top and bottom colors. Each step moves an index with
 * wrap-around and pushes the result to the UI widgets and to a shared material. The static isLocal
 * flag decides which side's arrows Start shows and which scene Play loads. Play stores the chosen
 * team names and color indexes in PlayerPrefs and static fields before loading the match. The play
 * button stays hidden until Update sees exactly one entry in TNManager.players.
 */
using UnityEngine;

public class VSMenu : MonoBehaviour {

	/// <summary>
	/// Static, so the names Play writes here are still readable after the scene load.
	/// </summary>
	public static string localName;
	public static string visitorName;

	[SerializeField] GameObject squadScreen;
	[SerializeField] GameObject customScreen;
	[SerializeField] GameObject localPanel;
	[SerializeField] GameObject visitorPanel;
	[SerializeField] GameObject localSquad;
	[SerializeField] GameObject visitorSquad;
	[SerializeField] GameObject localSquadNext;
	[SerializeField] GameObject localSquadPrev;
	[SerializeField] GameObject visitorSquadNext;
	[SerializeField] GameObject visitorSquadPrev;
	[SerializeField] UITexture localSquadLogo;
	[SerializeField] UITexture visitorSquadLogo;
	[SerializeField] UITexture localCustom;
	[SerializeField] UITexture visitorCustom;
	[SerializeField] GameObject buttonNext;
	[SerializeField] UILabel networkConfigState;
	[SerializeField] Texture[] teams;

	[SerializeField] Color[] teamColor;
	[SerializeField] UISprite localTop;
	[SerializeField] UISprite localBottom;
	[SerializeField] UISprite visitorTop;
	[SerializeField] UISprite visitorBottom;
	[SerializeField] Material localMaterial;
	[SerializeField] Material visitorMaterial;


	/// <summary>
	/// Indexes into teams; both start at 0, the first texture, until an arrow is used.
	/// </summary>
	int localIndex;
	int visitorIndex;

	/// <summary>
	/// Indexes into teamColor, starting at 0 and saved as plain integers by Play.
	/// </summary>
	int customLocalTopIndex;
	int customLocalBottomIndex;
	int customVisitorTopIndex;
	int customVisitorBottomIndex;

	/// <summary>
	/// Static and true by default; Start and Play both branch on it.
	/// </summary>
	public static bool isLocal = true;
	[SerializeField] GameObject buttonPlay;

	public Texture[] Teams{
		get { return teams; }
	}

	/// <summary>
	/// Wraps forward, for example with 4 teams index 3 becomes (3+1)%4 = 0; teams must be non-empty
	/// or the modulo divides by zero.
	/// </summary>
	public void LocalNextSquad() {
		localIndex = (localIndex+1)%teams.Length;
		localSquadLogo.mainTexture = teams[localIndex];
		// The logo object needs a SquadTextureSync component, since GetComponent's result is used
		// directly.
		localSquadLogo.GetComponent<SquadTextureSync> ().textureId = localIndex;
	}

	/// <summary>
	/// Wraps backward, for example from 0 to -1, which resets to teams.Length-1.
	/// </summary>
	public void LocalPrevSquad() {
		localIndex--;
		if (localIndex<0) {
			localIndex = teams.Length-1;
		}
		localSquadLogo.mainTexture = teams[localIndex];
		localSquadLogo.GetComponent<SquadTextureSync> ().textureId = localIndex;
	}

	public void VisitorNextSquad() {
		visitorIndex = (visitorIndex+1)%teams.Length;
		visitorSquadLogo.mainTexture = teams[visitorIndex];
		visitorSquadLogo.GetComponent<SquadTextureSync> ().textureId = visitorIndex;
	}

	public void VisitorPrevSquad() {
		visitorIndex--;
		if (visitorIndex<0) {
			visitorIndex = teams.Length-1;
		}
		visitorSquadLogo.mainTexture = teams[visitorIndex];
		visitorSquadLogo.GetComponent<SquadTextureSync> ().textureId = visitorIndex;
	}


	//Logo Personalization

	public void LocalTopNext() {
		// The same wrap-around over teamColor; the sprite tints the menu preview and the
		// material's _ColorTop property colors whatever renders with localMaterial.
		customLocalTopIndex = (customLocalTopIndex+1)%teamColor.Length;
		localTop.color = teamColor [customLocalTopIndex];
		localMaterial.SetColor ("_ColorTop", teamColor [customLocalTopIndex]);
	}

	public void LocalTopPrevious() {
		customLocalTopIndex--;
		if (customLocalTopIndex<0) {
			customLocalTopIndex = teamColor.Length-1;
		}
		localTop.color = teamColor [customLocalTopIndex];
		localMaterial.SetColor ("_ColorTop", teamColor [customLocalTopIndex]);
	}

	public void LocalBottomNext() {
		customLocalBottomIndex = (customLocalBottomIndex+1)%teamColor.Length;
		localBottom.color = teamColor [customLocalBottomIndex];
		localMaterial.SetColor ("_ColorBottom", teamColor [customLocalBottomIndex]);
	}

	public void LocalBottomPrevious() {
		customLocalBottomIndex--;
		if (customLocalBottomIndex<0) {
			customLocalBottomIndex = teamColor.Length-1;
		}
		localBottom.color = teamColor [customLocalBottomIndex];
		localMaterial.SetColor ("_ColorBottom", teamColor [customLocalBottomIndex]);
	}

	public void VisitorTopNext() {
		customVisitorTopIndex = (customVisitorTopIndex+1)%teamColor.Length;
		visitorTop.color = teamColor [customVisitorTopIndex];
		visitorMaterial.SetColor ("_ColorTop", teamColor [customVisitorTopIndex]);
	}

	public void VisitorTopPrevious() {
		customVisitorTopIndex--;
		if (customVisitorTopIndex<0) {
			customVisitorTopIndex = teamColor.Length-1;
		}
		visitorTop.color = teamColor [customVisitorTopIndex];
		visitorMaterial.SetColor ("_ColorTop", teamColor [customVisitorTopIndex]);
	}

	public void VisitorBottomNext() {
		customVisitorBottomIndex = (customVisitorBottomIndex+1)%teamColor.Length;
		visitorBottom.color = teamColor [customVisitorBottomIndex];
		visitorMaterial.SetColor ("_ColorBottom", teamColor [customVisitorBottomIndex]);
	}

	public void VisitorBottomPrevious() {
		customVisitorBottomIndex--;
		if (customVisitorBottomIndex<0) {
			customVisitorBottomIndex = teamColor.Length-1;
		}
		visitorBottom.color = teamColor [customVisitorBottomIndex];
		visitorMaterial.SetColor ("_ColorBottom", teamColor [customVisitorBottomIndex]);
	}




	/// <summary>
	/// Copies the logo textures chosen so far onto the customization previews, so the squad must be
	/// picked before this screen is opened.
	/// </summary>
	public void CustomScreen() {
		customScreen.SetActive (true);
		squadScreen.SetActive (false);

		localCustom.mainTexture = localSquadLogo.mainTexture;
		visitorCustom.mainTexture = visitorSquadLogo.mainTexture;
	}

	/// <summary>
	/// Both squads stay visible, but only the local side gets arrows, so this side can change only
	/// its own team.
	/// </summary>
	void ConfigLocal() {
		localSquad.SetActive (true);
		visitorSquad.SetActive (true);

		localSquadNext.SetActive (true);
		localSquadPrev.SetActive (true);

		visitorSquadNext.SetActive (false);
		visitorSquadPrev.SetActive (false);
	}

	/// <summary>
	/// Mirror of ConfigLocal: only the visitor side gets arrows.
	/// </summary>
	void ConfigVisitor() {
		localSquad.SetActive (true);
		visitorSquad.SetActive (true);

		visitorSquadNext.SetActive (true);
		visitorSquadPrev.SetActive (true);

		localSquadNext.SetActive (false);
		localSquadPrev.SetActive (false);
	}

	/// <summary>
	/// Stores team names rather than indexes, so the saved value is tied to each texture's asset
	/// name.
	/// </summary>
	public void Play() {
		PlayerPrefs.SetString ("local", teams[localIndex].name);
		PlayerPrefs.SetString ("visitor", teams[visitorIndex].name);

		localName = teams[localIndex].name;
		visitorName = teams [visitorIndex].name;

		// Color choices are saved as indexes, so they only mean something against this teamColor
		// array's order.
		PlayerPrefs.SetInt ("customLocalTopIndex",customLocalTopIndex);
		PlayerPrefs.SetInt ("customLocalBottomIndex",customLocalBottomIndex);
		PlayerPrefs.SetInt ("customVisitorTopIndex",customVisitorTopIndex);
		PlayerPrefs.SetInt ("customVisitorBottomIndex",customVisitorBottomIndex);

		if (isLocal) {
			// The scene name depends on isLocal; either name must be in the build's scene list for
			// LoadLevel to find it.
			Application.LoadLevel ("VS_Match_00");
		} else {
			Application.LoadLevel ("VS_Match_01");
		}

	}


	// Use this for initialization
	void Start () {
		if (isLocal) {
			ConfigLocal ();
		} else {
			ConfigVisitor ();
		}

		// Hidden at start; only Update turns it back on.
		buttonPlay.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		// Nothing hides the button again, so once the count is 1 it stays visible even if the
		// count changes later.
		if (TNManager.players.size == 1) {
			buttonPlay.SetActive (true);
		}
	}
}
