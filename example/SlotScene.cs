// The example host: it does the engine's part for GameControll. It builds the slot scene in code,
// drops the reels while the collider is off, runs the frames and prints what the screen shows.
using System;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class SlotScene {

	public const string Commands = "commands: spin, bet, info, ads, click, quit";
	public const float Rest = 1;
	public const float Start = 5;
	public const float Stop = -3;
	public const float Step = 0.5f;

	public GameControll game;
	public GameObject[] reels = new GameObject[3];
	// cells[n - 1] is image n, on reel (n - 1) / 3 + 1, row (n - 1) % 3 + 1; panels[n - 1] is the panel behind it.
	public Image[] cells = new Image[9];
	public Image[] panels = new Image[9];

	public SlotScene () {
		game = new GameObject ().AddComponent<GameControll> ();
		game.Clip = new AudioClip[] { new AudioClip { name = "win", length = 2 }, new AudioClip { name = "spin", length = 1 } };
		for (int n = 1; n <= 9; n++) {
			Set ("Image" + n, new Sprite { name = n.ToString () });
			cells[n - 1] = Set ("image" + n, new GameObject ().AddComponent<Image> ());
			panels[n - 1] = Set ("Panel" + ((n - 1) / 3 + 1) + ((n - 1) % 3 + 1), new GameObject ()).AddComponent<Image> ();
		}
		for (int r = 1; r <= 3; r++) {
			reels[r - 1] = Set ("Panel" + r, At (Rest));
			Set ("transform" + r, At (Start));
			Set ("transform" + r + r, At (Stop));
		}
		Set ("PanelColider", new GameObject ()).AddComponent<BoxCollider2D> ();
		Set ("textMoney", new GameObject ().AddComponent<Text> ());
		Set ("textBeet", new GameObject ().AddComponent<Text> ());
		Set ("textLines", new GameObject ().AddComponent<Text> ());
		Set ("PanelInfo", new GameObject ());
		Call ("Start");
		Frame ();
	}

	T Set<T> (string field, T value) {
		typeof (GameControll).GetField (field).SetValue (game, value);
		return value;
	}

	static GameObject At (float y) {
		GameObject gameObject = new GameObject ();
		gameObject.transform.position = new Vector3 (0, y, 0);
		return gameObject;
	}

	void Call (string method) {
		typeof (GameControll).GetMethod (method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke (game, null);
	}

	bool Held {
		get { return game.PanelColider.GetComponent<BoxCollider2D> ().enabled; }
	}

	public bool Resting {
		get { return Held && Array.TrueForAll (reels, reel => reel.transform.position.y == Rest); }
	}

	// A reel falls a step each frame, but lands on the collider while it is on; then Update runs.
	public void Frame () {
		Time.time += Time.deltaTime;
		foreach (GameObject reel in reels) {
			float y = reel.transform.position.y - Step;
			reel.transform.position = new Vector3 (0, Held && y < Rest ? Rest : y, 0);
		}
		Call ("Update");
	}

	// A command is a left click: its frame has the button down, then the button's handler runs and
	// the frames go on until the reels rest.
	public string Run (string command) {
		Action handler;
		switch (command) {
			case "spin": handler = game.OnStart; break;
			case "bet": handler = game.OnRate; break;
			case "info": handler = game.OnInfo; break;
			case "ads": handler = game.OnAds; break;
			case "click": handler = delegate { }; break;
			default: return Commands;
		}
		Input.leftClick = true;
		Frame ();
		Input.leftClick = false;
		handler ();
		do {
			Frame ();
		} while (!Resting);
		return Screen ();
	}

	// The grid row by row, a highlighted cell in brackets, then the texts and the info panel.
	public string Screen () {
		StringBuilder screen = new StringBuilder ();
		for (int row = 0; row < 3; row++) {
			for (int reel = 0; reel < 3; reel++) {
				int n = reel * 3 + row;
				string symbol = cells[n].sprite == null ? "_" : cells[n].sprite.name;
				screen.Append (panels[n].color.Equals (game.colorLines) ? "[" + symbol + "]" : " " + symbol + " ");
			}
			screen.AppendLine ();
		}
		screen.Append ("Coins " + game.textMoney.text + "  Bet " + game.textBeet.text + "  Lines " + game.textLines.text);
		return screen.Append ("  Info " + (game.PanelInfo.activeSelf ? "shown" : "hidden")).ToString ();
	}
}
