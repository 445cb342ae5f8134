/*
 * Plays the game through the example's commands, as a player at a console would, and checks
 * scenes, UI texts, shown canvases, saved preferences and printed sounds. The constructor gives
 * each test an empty preference file and a freshly started engine, and play returns only the
 * output of its own commands. Engine state and the preference file are static and shared, so the
 * assembly attribute turns off parallel tests. A wait is made of whole 0.02 s frames, so wait 1 is
 * 50 frames.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game from a first launch through the example's commands, as a player would.
public class GameTests {
	/// <summary>
	/// Scores a basket by calling tambah_score on the loaded script that declares it, with no throw
	/// or physics, in one frame.
	/// </summary>
	const string basket = "click tambah_score";
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// Preferences are deleted before Start, so the first menu frame finds none, and Start also
	/// clears the objects, timers and coroutines left by earlier tests.
	/// </summary>
	public GameTests() {
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
		Program.Start();
	}

	string play(params string[] commands) {
		output.GetStringBuilder().Clear();
		foreach (var command in commands) Program.Command(command);
		return output.ToString();
	}

	/// <summary>
	/// The character screen opens on the locked second character, so prev_char picks the first,
	/// open one before Play, and each wait 1 covers the delay before a scene loads.
	/// </summary>
	string startLevel() => play("click btnStart_click", "wait 1", "click prev_char", "click btnPlay_game", "wait 1");
	string baskets(int count) => play(Enumerable.Repeat(basket, count).ToArray());

	/// <summary>
	/// Only whole lines count, and TrimEnd drops a carriage return left by Windows line endings.
	/// </summary>
	static int count(string printed, string line) => printed.Split('\n').Count(l => l.TrimEnd() == line);
	static string text(string name) => GameObject.Find(name).GetComponent<Text>().text;
	static bool shown(string name) => GameObject.Find(name).GetComponent<Canvas>().enabled;
	/// <summary>
	/// It is looked up on each use, since a reference kept across a scene load points to a removed
	/// object, which compares equal to null.
	/// </summary>
	static sc_board board => GameObject.Find("cvs_board").GetComponent<sc_board>();

	[Fact]
	public void FirstLaunchWritesTheDefaultsAndTheMusicGoesOnIntoTheMenus() {
		// After one second the first-launch defaults are saved: no diamonds, music on, and only
		// the first character open.
		var printed = play("wait 1");
		Assert.Equal("0", text("txtDiamond"));
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Equal(1, PlayerPrefs.GetInt("open_char1"));
		Assert.Equal(0, PlayerPrefs.GetInt("open_char2"));
		printed += play("click btnSetting_click", "wait 1", "click backToMenu", "wait 1", "click btnCredit_click", "wait 1");
		Assert.Equal("Menucredits", Application.loadedLevelName);
		Assert.Equal(1, count(printed, "[sound] soBg"));
		Assert.DoesNotContain("stop", printed);
	}

	[Fact]
	public void MenusOpenAfterTheClickAndTheirBackButtonsReturn() {
		PlayerPrefs.SetInt("level_game", 3);
		PlayerPrefs.SetInt("score_game", 50);
		// The click sound plays at once, but the scene changes only after the wait, and entering
		// the character screen resets the level and the score.
		Assert.Contains("[sound] soSfx", play("click btnStart_click"));
		Assert.Equal("Menuutama", Application.loadedLevelName);
		play("wait 1");
		Assert.Equal("Menuchar", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("level_game"));
		Assert.Equal(0, PlayerPrefs.GetInt("score_game"));
		play("back");
		Assert.Equal("Menuutama", Application.loadedLevelName);
		play("click btnSetting_click", "wait 1");
		Assert.Equal("Menusetting", Application.loadedLevelName);
		play("click backToMenu", "wait 1", "click btnCredit_click", "wait 1");
		Assert.Equal("Menucredits", Application.loadedLevelName);
		play("back");
		Assert.Equal("Menuutama", Application.loadedLevelName);
		play("click btnCredit_click", "wait 1", "click backToMenu", "wait 1");
		Assert.Equal("Menuutama", Application.loadedLevelName);
	}

	[Fact]
	public void RatingGrantsFiveDiamondsOnceAndTheDialogCloses() {
		play("wait 0.1");
		Assert.False(shown("Canvas_rateus"));
		play("click btnStart_click", "wait 1", "back", "wait 0.1");
		Assert.True(shown("Canvas_rateus"));
		// The five diamonds come 3 s after the click: there are none after 146 frames, counting
		// the click's own, and all five after 151, while a second rating adds none.
		Assert.Contains("[url] market://details?id=com.example.app", play("click btn_Rate", "wait 2.9"));
		Assert.Equal(0, PlayerPrefs.GetInt("diamond"));
		play("wait 0.1");
		Assert.Equal(5, PlayerPrefs.GetInt("diamond"));
		Assert.Equal("5", text("txtDiamond"));
		Assert.False(shown("Canvas_rateus"));
		play("click btn_Rate", "wait 3");
		Assert.Equal(5, PlayerPrefs.GetInt("diamond"));

		PlayerPrefs.SetInt("rateus", 0);
		play("click btnSetting_click", "wait 1", "click backToMenu", "wait 1.1");
		Assert.True(shown("Canvas_rateus"));
		play("click btn_close_rate");
		Assert.False(shown("Canvas_rateus"));
	}

	[Fact]
	public void BackOpensTheQuitDialogThatCancelsOrQuits() {
		play("back");
		Assert.True(shown("Canvas_quit"));
		play("click btnCancel_quit");
		Assert.False(shown("Canvas_quit"));

		// Main restarts the game and reads these lines, and the exit click sets the engine's quit
		// flag, so the loop stops before show and prints no txtDiamond line.
		Console.SetIn(new StringReader("back\nclick btnExit_Game\nshow\n"));
		output.GetStringBuilder().Clear();
		Program.Main();
		Assert.Contains("[quit]", output.ToString());
		Assert.DoesNotContain("txtDiamond", output.ToString());
	}

	[Fact]
	public void SettingsSwitchTheMusicAndTheClickSounds() {
		play("click btnSetting_click", "wait 1");
		Assert.Contains("[sound] stop soBg", play("click btnMusic_click"));
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.Equal(Color.gray, GameObject.Find("btnMusic").GetComponent<Image>().color);
		Assert.Equal(Color.gray, GameObject.Find("txtMusic").GetComponent<Text>().color);
		Assert.Contains("[sound] soBg", play("click btnMusic_click"));
		Assert.Equal(Color.white, GameObject.Find("btnMusic").GetComponent<Image>().color);

		play("click btnSfx_click");
		Assert.DoesNotContain("[sound]", play("click backToMenu", "wait 1", "click btnSetting_click", "wait 1"));
		Assert.Equal(Color.gray, GameObject.Find("btnSfx").GetComponent<Image>().color);
		Assert.Equal(Color.white, GameObject.Find("btnMusic").GetComponent<Image>().color);
	}

	[Fact]
	public void CharacterSelectWalksTheCharactersBuysOneAndPlays() {
		play("click btnStart_click", "wait 1");
		Assert.Equal("10", text("txtPlay"));
		Assert.Equal(Color.black, GameObject.Find("lampu").GetComponent<Light>().color);
		Assert.True(GameObject.Find("icoDiamond").GetComponent<Image>().enabled);
		// Three steps forward reach the last character (170, accuracy 82), and a fourth plays
		// soFail and changes nothing.
		play("click next_char", "click next_char", "click next_char");
		Assert.Equal("170", text("txtPlay"));
		Assert.Equal("Accuracy : 82", text("txtSkill3"));
		Assert.Contains("[sound] soFail", play("click next_char"));
		Assert.Equal("170", text("txtPlay"));
		play("click prev_char", "click prev_char", "click prev_char", "click prev_char");
		Assert.Equal("Play", text("txtPlay"));
		Assert.Equal("Speed : 70", text("txtSkill1"));
		Assert.Equal(Color.white, GameObject.Find("lampu").GetComponent<Light>().color);
		Assert.False(GameObject.Find("icoDiamond").GetComponent<Image>().enabled);
		Assert.Contains("[sound] soFail", play("click prev_char"));

		play("click next_char");
		// Buying the 10-diamond character fails with 0 diamonds, and with 25 it asks: No closes
		// the dialog, while Yes takes 25 down to 15 and opens the character.
		Assert.Contains("[sound] soFail", play("click btnPlay_game"));
		Assert.False(shown("cvs_beli"));
		PlayerPrefs.SetInt("diamond", 25);
		play("click btnPlay_game");
		Assert.True(shown("cvs_beli"));
		play("click btnNo_belichar");
		Assert.False(shown("cvs_beli"));
		play("click btnPlay_game", "click btnYes_belichar");
		Assert.Equal(15, PlayerPrefs.GetInt("diamond"));
		Assert.Equal(1, PlayerPrefs.GetInt("open_char2"));
		Assert.Equal("Play", text("txtPlay"));
		Assert.False(shown("cvs_beli"));

		// Play removes the menu music at once, and the level loads after a second with the second
		// character saved as 1.
		play("click btnPlay_game");
		Assert.Null(GameObject.Find("obj_music"));
		play("wait 1");
		Assert.Equal("gameplay", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("char"));
	}

	[Fact]
	public void TheIntroCountsInAndStartsTheBoard() {
		// In the intro, the level, target and clock appear by 0.5 s, READY by 1 s and GO by 2 s,
		// and the board starts by 2.4 s, hiding the intro and showing the game UI.
		startLevel();
		play("wait 0.5");
		Assert.Equal("LEVEL 1", text("txtBeginning"));
		Assert.Equal("30", text("txtTarget"));
		Assert.Equal("01:00", text("txtTime"));
		Assert.Contains("[sound] sfxReady", play("wait 0.5"));
		Assert.Equal("READY", text("txtBeginning"));
		Assert.Contains("[sound] sfxGo", play("wait 1"));
		Assert.Equal("GO !", text("txtBeginning"));
		Assert.False(board.stat_start_game);
		play("wait 0.4");
		Assert.True(board.stat_start_game);
		Assert.False(shown("cvs_begin"));
		Assert.True(shown("cvs_ui"));
	}

	[Fact]
	public void AGoodSwipeScoresAndAShortOneMissesAndResetsTheCombo() {
		startLevel();
		play("wait 2.4");
		// A swipe of 500 up fills half the bar and logs power 1, and the ball copy appears only
		// after 2 s and scores 2 within 1.5 s more, while the prefab keeps its name.
		var printed = play("swipe 0 500");
		Assert.Equal(0.5f, GameObject.Find("bar_isi").GetComponent<Image>().fillAmount, 3);
		Assert.Contains("barpow (toleransi) : 1", printed);
		Assert.Null(GameObject.Find("bola_copy1"));
		play("wait 2");
		Assert.NotNull(GameObject.Find("bola_copy1"));
		Assert.Equal("bola", GameObject.Find("tempat_bola1").GetComponent<sc_tempat_bola>().preBola.name);
		Assert.Contains("[sound] so_ballin", play("wait 1.5"));
		Assert.Equal("2", text("txtScore"));
		Assert.Equal(1, board.combo_masuk);

		// A swipe of 200 falls short onto the ground: it scores nothing, the combo resets, and its
		// best so far, 1, is saved.
		Assert.Contains("[sound] so_tanah", play("swipe 0 200", "wait 4.5"));
		Assert.Equal("2", text("txtScore"));
		Assert.Equal(0, board.combo_masuk);
		Assert.Equal(1, PlayerPrefs.GetInt("max_combo"));
	}

	[Fact]
	public void CombosLightTheRingBurstAtEachThresholdAndRaiseTheBasketValue() {
		startLevel();
		play("wait 2.4");
		// From the expected scores, baskets 1 to 3 give 2 each (6), 4 to 8 give 3 (21), 9 to 18
		// give 4 (61) and the 19th gives 5 (66), with one vibration at the 3rd, one within 4 to 8
		// and one within 9 to 18.
		baskets(2);
		Assert.Null(GameObject.Find("fire_ring(Clone)"));
		var printed = baskets(1);
		Assert.Equal("6", text("txtScore"));
		Assert.NotNull(GameObject.Find("fire_ring(Clone)"));
		Assert.NotNull(GameObject.Find("explosion(Clone)"));
		Assert.Equal(1, count(printed, "[vibrate]"));
		Assert.Equal(1, count(baskets(5), "[vibrate]"));
		Assert.Equal("21", text("txtScore"));
		Assert.Equal(1, count(baskets(10), "[vibrate]"));
		Assert.Equal("61", text("txtScore"));
		Assert.Equal(0, count(baskets(1), "[vibrate]"));
		Assert.Equal("66", text("txtScore"));

		// A reset saves the best combo, 19, and the next basket is worth 2 again, while a reset
		// with a lower combo keeps 19.
		play("click reset_combo");
		Assert.Equal(19, PlayerPrefs.GetInt("max_combo"));
		baskets(1);
		Assert.Equal("68", text("txtScore"));
		play("click reset_combo");
		Assert.Equal(19, PlayerPrefs.GetInt("max_combo"));
	}

	[Fact]
	public void TimeOverShowsTheWinOrTheLoseScreen() {
		startLevel();
		play("wait 2.9");
		Assert.Equal("00:59", text("txtTime"));
		// Eleven baskets give 6 + 15 + 12 = 33 and a combo of 11, and the time ends between the
		// two later waits, on the win screen with 6 diamonds.
		baskets(11);
		play("wait 58");
		Assert.False(board.stat_over_game);
		var printed = play("wait 0.3");
		Assert.True(shown("cvs_ending_win"));
		Assert.False(shown("cvs_ending_lose"));
		Assert.Equal("Score : 33", text("txtScoreHasilWin"));
		Assert.Equal("Max Combo : 11", text("txtMaxCombo"));
		Assert.Equal("6", text("txtDiamond"));
		Assert.Equal(6, PlayerPrefs.GetInt("diamond"));
		Assert.Contains("[sound] so_menang", printed);

		play("click retry_game", "wait 62");
		Assert.True(shown("cvs_ending_lose"));
		Assert.False(shown("cvs_ending_win"));
		Assert.Equal("Score : 0", text("txtScoreHasil"));
		Assert.Equal("Target Score : 30", text("txtTargetScore"));
	}

	[Fact]
	public void AfterTheLevelTheButtonsGoOnRetryOrLeave() {
		startLevel();
		play("wait 2.4");
		baskets(11);
		// next_level gives level 2, target 80 and 1:05 and keeps the score of 33, while retry
		// returns to level 1 with a score of 0.
		play("wait 60", "click next_level", "wait 0.1");
		Assert.Equal("2", text("txtLevel"));
		Assert.Equal("80", text("txtTarget"));
		Assert.Equal("01:05", text("txtTime"));
		Assert.Equal("33", text("txtScore"));
		play("click retry_game", "wait 0.1");
		Assert.Equal("1", text("txtLevel"));
		Assert.Equal("0", text("txtScore"));
		play("click return_to_menu");
		Assert.Equal("Menuutama", Application.loadedLevelName);
	}

	[Fact]
	public void TheInterstitialIsRequestedAtTheStartAndShownOnceAtTheEnd() {
		// Over a whole level the ad is shown once, and every SendMessage found a receiver, since
		// the stub logs 'has no receiver' otherwise.
		var printed = startLevel() + play("wait 63");
		Assert.Equal(1, count(printed, "[ad] interstitial shown ca-app-pub-3940256099942544/1033173712"));
		Assert.DoesNotContain("has no receiver", printed);
	}
}
