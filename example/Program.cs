// The start: runs one frame for each line of input and prints what each player's screen shows.
using System;
using UnityEngine;

public class VSExample {

	public readonly VSScene host = new VSScene (true);
	public readonly VSScene guest = new VSScene (false);

	public void Run (string line) {
		// RemoveEmptyEntries drops repeated spaces, so a blank line gives an empty array and
		// words[0] throws IndexOutOfRangeException, which Main reports as unknown input.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words[0]) {
		case "host":
			host.Press (words[1]);
			break;
		case "guest":
			guest.Press (words[1]);
			break;
		case "join":
			TNManager.players.Add ("guest");
			break;
		case "banner":
			// Fewer than four words sends a banner with a null image: "banner url" has no image,
			// while "banner url 320 50" makes a 320 by 50 texture. A size that is not a number
			// throws FormatException.
			MoreGamers.ReceiveBanner (words[1], words.Length < 4 ? null : new Texture2D (int.Parse (words[2]), int.Parse (words[3])));
			break;
		case "nobanner":
			MoreGamers.FailBanner ();
			break;
		case "tap":
			host.banner.SendMessage ("OnClick");
			guest.banner.SendMessage ("OnClick");
			break;
		default:
			throw new FormatException ();
		}
		// Every accepted line ends with one Update to each scene, so both screens advance one
		// frame together.
		host.Send ("Update");
		guest.Send ("Update");
	}

	void Print () {
		Console.WriteLine (host.Status ());
		Console.WriteLine (guest.Status ());
	}

	public static void Main () {
		VSExample game = new VSExample ();
		game.Print ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				game.Run (line);
				game.Print ();
			} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) {
				Console.WriteLine ("unknown input: " + line);
			}
		}
	}
}
