/*
 * Drives a VSExample with the same input lines the console takes, then checks each player's screen
 * through VSScene.Get and Team, and what was printed. The constructor resets the static player
 * list and MoreGamersListener's private instanceCreated flag before building new scenes, so no
 * state from one test carries into the next. Console output is redirected only after the scenes
 * are built, so the captured text holds just what the test's own commands print.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// One class, so the tests run one after another: they share the scripts' static state.
public class VSModeTests {

	VSExample game;
	StringWriter output = new StringWriter ();

	public VSModeTests () {
		// Each test starts from the statics of a new run.
		TNManager.players = new PlayerList ();
		// Clears the private static flag through reflection; without this, the value left by an
		// earlier test's scenes would carry over.
		typeof (MoreGamersListener).GetField ("instanceCreated", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, false);
		game = new VSExample ();
		Console.SetOut (output);
	}

	void Run (params string[] lines) {
		foreach (string line in lines) game.Run (line);
	}

	static bool Shown (VSScene scene, string gameObject) {
		return scene.Get<GameObject> (gameObject).activeSelf;
	}

	[Fact]
	public void SquadButtonsWrapBothWays () {
		// LocalPrevSquad from Lions (index 0) wraps to Wolves (3). Two Next presses then go 3 → 0
		// → 1, which is Eagles.
		Run ("host LocalPrevSquad");
		Assert.Equal ("Wolves", game.host.Team ("localSquadLogo"));
		Run ("host LocalNextSquad", "host LocalNextSquad");
		Assert.Equal ("Eagles", game.host.Team ("localSquadLogo"));
		Run ("guest VisitorPrevSquad");
		Assert.Equal ("Wolves", game.guest.Team ("visitorSquadLogo"));
		Run ("guest VisitorNextSquad");
		Assert.Equal ("Lions", game.guest.Team ("visitorSquadLogo"));
	}

	[Fact]
	public void SquadPickShowsOnTheOtherScreen () {
		// The host's pick reaches the guest's localSquadLogo through the shared uid; textureId 1
		// is Eagles' index.
		Run ("host LocalNextSquad", "guest VisitorPrevSquad");
		Assert.Equal ("Eagles", game.guest.Team ("localSquadLogo"));
		Assert.Equal (1, game.guest.Get<UITexture> ("localSquadLogo").GetComponent<SquadTextureSync> ().textureId);
		Assert.Equal ("Wolves", game.host.Team ("visitorSquadLogo"));
	}

	[Fact]
	public void LogoColoursWrapAndReachTheMaterial () {
		foreach (string side in new[] { "Local", "Visitor" }) {
			foreach (string part in new[] { "Top", "Bottom" }) {
				UISprite sprite = game.host.Get<UISprite> (side.ToLower () + part);
				Material material = game.host.Get<Material> (side.ToLower () + "Material");
				// Previous from red (index 0) wraps to white (3), and Next returns to red. Each
				// step is mirrored into "_ColorTop" or "_ColorBottom" on the side's material.
				Run ("host " + side + part + "Previous");
				Assert.Equal (VSScene.colors[3], sprite.color);
				Assert.Equal (sprite.color, material.GetColor ("_Color" + part));
				Run ("host " + side + part + "Next");
				Assert.Equal (VSScene.colors[0], sprite.color);
				Assert.Equal (sprite.color, material.GetColor ("_Color" + part));
			}
		}
	}

	[Fact]
	public void CustomScreenCopiesBothLogos () {
		Run ("host LocalNextSquad", "guest VisitorPrevSquad", "host CustomScreen");
		Assert.True (Shown (game.host, "customScreen"));
		Assert.False (Shown (game.host, "squadScreen"));
		Assert.Equal ("Eagles", game.host.Team ("localCustom"));
		Assert.Equal ("Wolves", game.host.Team ("visitorCustom"));
	}

	[Fact]
	public void EachRoleHasItsArrowsAndPlayWaitsForTheOtherPlayer () {
		foreach (VSScene scene in new[] { game.host, game.guest }) {
			// The local arrows show only on the host, and the visitor arrows only on the guest.
			Assert.Equal (scene.isLocal, Shown (scene, "localSquadNext") && Shown (scene, "localSquadPrev"));
			Assert.Equal (!scene.isLocal, Shown (scene, "visitorSquadNext") && Shown (scene, "visitorSquadPrev"));
		}
		Run ("host LocalNextSquad");
		Assert.False (Shown (game.host, "buttonPlay"));
		// Join raises the player count from 0 to 1, after which both screens show Play.
		Run ("join");
		Assert.True (Shown (game.host, "buttonPlay") && Shown (game.guest, "buttonPlay"));
	}

	[Fact]
	public void PlaySavesTheChoicesAndLoadsTheRolesMatch () {
		// Traced: the local team becomes Wolves, local bottom goes 0 → 1, and visitor top wraps 0
		// → 3. The host's Play loads VS_Match_00, while the guest's loads VS_Match_01.
		Run ("host LocalPrevSquad", "host LocalBottomNext", "host VisitorTopPrevious", "host Play");
		Assert.Equal (new[] { "Wolves", "Lions" }, new[] { VSMenu.localName, VSMenu.visitorName });
		Assert.EndsWith (string.Join (Environment.NewLine, "PlayerPrefs local = Wolves", "PlayerPrefs visitor = Lions",
			"PlayerPrefs customLocalTopIndex = 0", "PlayerPrefs customLocalBottomIndex = 1", "PlayerPrefs customVisitorTopIndex = 3",
			"PlayerPrefs customVisitorBottomIndex = 0", "LoadLevel VS_Match_00", ""), output.ToString ());
		Run ("guest Play");
		Assert.EndsWith ("LoadLevel VS_Match_01" + Environment.NewLine, output.ToString ());
	}

	[Fact]
	public void BannerIsSizedToItsImageAndOpensItsLinkWhenTapped () {
		UITexture widget = game.host.banner.GetComponent<UITexture> ();
		// A tap before any banner opens nothing, and a banner without a size has a null image, so
		// the widget still has no texture.
		Run ("tap", "banner http://ads.test/none", "tap");
		Assert.Null (widget.mainTexture);
		Assert.DoesNotContain ("OpenURL", output.ToString ());
		// The second banner brings a 320 by 50 image, the tap opens its link, and the failure
		// message is printed last.
		Run ("banner http://ads.test/a 320 50", "tap", "nobanner");
		Assert.Equal (320, widget.width);
		Assert.Equal (50, widget.height);
		Assert.NotNull (widget.mainTexture);
		Assert.Contains ("OpenURL http://ads.test/a", output.ToString ());
		Assert.EndsWith ("Banner failed to load" + Environment.NewLine, output.ToString ());
		// The guest's copy destroyed itself, so it took no banner.
		Assert.Null (game.guest.banner.GetComponent<UITexture> ().mainTexture);
	}
}
