/*
 * These tests drive GameControll through SlotScene and check its coins, bet, highlighted cells,
 * sounds, ads and saved balance. Each test builds its scene with Open, which gives PlayerPrefs a
 * fresh temporary file, resets the ad state and seeds Random with 7, so each run deals the same
 * symbols. Won, Pay and WinningCells work out the expected result from the sprite names on the
 * cells, and the tests compare that with the game's money and panel colours. Output captures the
 * console lines that sounds and ads print.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The stand-ins hold static state, so no two tests run at once.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class SlotTests {

	// The cells of the five lines: the three rows and the two diagonals.
	static readonly int[][] PayLines = { new[] { 0, 3, 6 }, new[] { 1, 4, 7 }, new[] { 2, 5, 8 }, new[] { 0, 4, 8 }, new[] { 2, 4, 6 } };

	// A start on a PlayerPrefs file of its own, holding the saved balance, if any.
	static SlotScene Open (int saved = 0, bool ads = false) {
		// Setting path drops the cached values, and the new temporary file is empty, so GetInt
		// returns 0 for every key until something is set.
		PlayerPrefs.path = Path.GetTempFileName ();
		if (saved != 0) {
			// This only changes the values held in memory, and the scene built below reads that
			// same dictionary.
			PlayerPrefs.SetInt ("savescore", saved);
		}
		Advertisement.isSupported = ads;
		// With gameId cleared, IsReady stays false until Initialize runs.
		Advertisement.gameId = null;
		UnityEngine.Random.InitState (7);
		return new SlotScene ();
	}

	static int Symbol (SlotScene scene, int cell) {
		return int.Parse (scene.cells[cell].sprite.name);
	}

	static int[][] Won (SlotScene scene) {
		// A line wins when all three of its cells match its first cell, for example cells 0, 4 and
		// 8 all showing 3.
		return PayLines.Where (line => line.All (cell => Symbol (scene, cell) == Symbol (scene, line[0]))).ToArray ();
	}

	static int Pay (SlotScene scene, int stake) {
		// The multiplication comes before the division: symbol 3 at stake 10 pays 3 * 10 * 10 / 5
		// = 60, and at stake 30 it pays 180.
		return Won (scene).Sum (line => Symbol (scene, line[0]) * 10 * stake / 5);
	}

	static int[] WinningCells (SlotScene scene) {
		// Distinct is needed because the middle row and both diagonals share cell 4. The sort puts
		// the cells in the same ascending order that Highlighted gives.
		return Won (scene).SelectMany (line => line).Distinct ().OrderBy (cell => cell).ToArray ();
	}

	static int[] Highlighted (SlotScene scene) {
		return Enumerable.Range (0, 9).Where (cell => scene.panels[cell].color.Equals (scene.game.colorLines)).ToArray ();
	}

	static BoxCollider2D Collider (SlotScene scene) {
		return scene.game.PanelColider.GetComponent<BoxCollider2D> ();
	}

	// The lines printed while the action runs: sounds and ads.
	static string[] Output (Action action) {
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		// RemoveEmptyEntries drops the empty piece after the last newline.
		return output.ToString ().Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
	}

	[Fact]
	public void AFirstStartShowsNoCoinsBetTenLinesFiveAndNothingLit () {
		string screen = Open ().Screen ();
		Assert.EndsWith ("Coins 0  Bet 10  Lines 5  Info hidden", screen);
		Assert.DoesNotContain ("[", screen);
	}

	[Fact]
	public void BetStepsByTenToOneHundredThenBackToTen () {
		SlotScene scene = Open ();
		string bets = "";
		for (int press = 0; press < 10; press++) {
			scene.Run ("bet");
			bets += scene.game.textBeet.text + " ";
		}
		Assert.Equal ("20 30 40 50 60 70 80 90 100 10 ", bets);

		// A press while a spin is under way leaves the stake it was accepted with.
		SlotScene spinning = Open (10);
		// OnStart is called with no frames after it, so the bet press in Run lands while the spin
		// is still under way. Run's frames then settle that spin at stake 10.
		spinning.game.OnStart ();
		spinning.Run ("bet");
		Assert.Equal ("10", spinning.game.textBeet.text);
		Assert.Equal (Pay (spinning, 10), spinning.game.Money);
	}

	[Fact]
	public void SpinTurnsTheColliderOffAndDropsTheReelsWithTheSpinSound () {
		SlotScene scene = Open (10);
		Assert.Equal (new[] { "(sound: spin)" }, Output (scene.game.OnStart));
		Assert.False (Collider (scene).enabled);
		scene.Frame ();
		Assert.All (scene.reels, reel => Assert.True (reel.transform.position.y < SlotScene.Rest));
	}

	[Fact]
	public void SpinIsRefusedBelowTheStakeAndWhileTheReelsFallBack () {
		SlotScene poor = Open (9);
		Assert.Empty (Output (() => poor.Run ("spin")));
		Assert.Equal ("9", poor.game.textMoney.text);

		SlotScene scene = Open (100);
		scene.game.OnStart ();
		// After the loop the reels sit at Start, and one more frame leaves them still falling, so
		// OnStart must be refused.
		while (!Collider (scene).enabled) {
			scene.Frame ();
		}
		scene.Frame ();
		scene.game.OnStart ();
		Assert.True (Collider (scene).enabled);
	}

	[Fact]
	public void SettlingPutsTheReelsBackTakesTheStakeAndPaysTheNewSymbols () {
		SlotScene scene = Open (100);
		scene.game.OnStart ();
		// Nothing settles while the third reel is still above its stop marker.
		scene.reels[0].transform.position = scene.reels[1].transform.position = new Vector3 (0, SlotScene.Stop - 1, 0);
		scene.Frame ();
		Assert.False (Collider (scene).enabled);
		Assert.Equal (100, scene.game.Money);
		while (!Collider (scene).enabled) {
			scene.Frame ();
		}
		Assert.All (scene.reels, reel => Assert.Equal (SlotScene.Start, reel.transform.position.y));
		Assert.All (scene.cells, cell => Assert.NotNull (cell.sprite));
		// The stake is taken only at settling, and the pay uses the newly dealt symbols.
		Assert.Equal (100 - 10 + Pay (scene, 10), scene.game.Money);
	}

	[Fact]
	public void EachWinningLinePaysSymbolTimesTenTimesStakeOverFiveAndIsLit () {
		SlotScene scene = Open (100000);
		// Two presses raise the bet from 10 to 30.
		scene.Run ("bet");
		scene.Run ("bet");
		int[] wins = new int[5];
		for (int spin = 0; spin < 300; spin++) {
			int before = scene.game.Money;
			scene.Run ("spin");
			Assert.Equal (before - 30 + Pay (scene, 30), scene.game.Money);
			Assert.Equal (WinningCells (scene), Highlighted (scene));
			foreach (int[] line in Won (scene)) {
				// IndexOf can find the line because Won returns the PayLines arrays themselves.
				wins[Array.IndexOf (PayLines, line)]++;
			}
		}
		Assert.DoesNotContain (0, wins);
	}

	[Fact]
	public void AWinLightsItsLineAndItsSoundDoesNotRestartWhilePlaying () {
		SlotScene scene = Open (100000);
		string[] sounds;
		do {
			sounds = Output (() => scene.Run ("spin"));
		} while (Won (scene).Length == 0);
		Assert.Equal (new[] { "(sound: spin)", "(sound: win)" }, sounds);
		Assert.Equal (WinningCells (scene), Highlighted (scene));
		Assert.Empty (Output (() => {
			// Thirty frames of 1/30 second add up to one second, which is less than the win clip's
			// length of 2. The sound is therefore still playing, and no new sound line is printed.
			for (int frame = 0; frame < 30; frame++) {
				scene.Frame ();
			}
		}));
		Assert.True (scene.game.GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void EveryTenthAcceptedSpinShowsAnAdAndAddsFifty () {
		SlotScene scene = Open (1000, true);
		int ads = 0;
		int[] bonus = new int[10];
		for (int spin = 0; spin < 10; spin++) {
			int before = scene.game.Money;
			ads += Output (() => scene.Run ("spin")).Count (line => line.Contains ("an ad was shown"));
			// The bonus is whatever the balance gained beyond the stake and the pay.
			bonus[spin] = scene.game.Money - (before - 10 + Pay (scene, 10));
		}
		Assert.Equal (1, ads);
		Assert.Equal (new[] { 50 }, bonus.Where (coins => coins != 0));
	}

	[Fact]
	public void AdsAddsOneHundredOnlyWhenAnAdIsReady () {
		SlotScene scene = Open (0, true);
		Assert.Single (Output (() => scene.Run ("ads")), line => line.Contains ("an ad was shown"));
		Assert.Equal ("100", scene.game.textMoney.text);

		SlotScene none = Open ();
		Assert.Empty (Output (() => none.Run ("ads")));
		Assert.Equal ("0", none.game.textMoney.text);
	}

	[Fact]
	public void InfoShowsThePanelAndTheNextClickHidesIt () {
		SlotScene scene = Open ();
		Assert.EndsWith ("Info shown", scene.Run ("info"));
		Assert.EndsWith ("Info hidden", scene.Run ("click"));
	}

	[Fact]
	public void ANewStartShowsTheBalanceLastShownAfterASettledSpin () {
		SlotScene scene = Open (100);
		scene.Run ("spin");
		string shown = scene.game.textMoney.text;
		// Setting the path drops what is held in memory, so the new start reads the file.
		PlayerPrefs.path = PlayerPrefs.path;
		Assert.Equal (shown, new SlotScene ().game.textMoney.text);
	}
}
