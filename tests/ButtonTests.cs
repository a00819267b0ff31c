/*
 * Drives the bike selection, main menu, pause, level-end and riding buttons with simulated taps
 * and clicks, then checks the shared statics and what the scene holds. Each button comes from
 * SceneTest.Button with a 100-pixel box at the given x and at y 0, so input at y 50 with an x
 * inside one box reaches only that button. Tap, Click and TouchAt run one frame for each step.
 */
using UnityEngine;
using Xunit;

public class ButtonTests : SceneTest {
	/// <summary>
	/// The buttons sit under screen, so removing screen removes them too. press and normal are the
	/// scales the button is expected to take while held and after release.
	/// </summary>
	static Bike_Selection_button_Script BikeButton (string type, float x, GameObject screen) {
		var button = Button<Bike_Selection_button_Script>(x, 0, screen);
		button.btn_type = type;
		button.normal = new Vector3(1, 1, 1);
		button.press = new Vector3(1.2f, 1.2f, 1);
		return button;
	}

	/// <summary>
	/// The touch begins and ends at the same spot, one frame apart.
	/// </summary>
	static void Tap (float x) {
		TouchAt(x, 50, TouchPhase.Began);
		TouchAt(x, 50, TouchPhase.Ended);
	}

	[Fact]
	public void BikeSelectionMovesWithinFiveBikesAndSavesTheChoice () {
		Application.platform = RuntimePlatform.Android;
		var screen = new GameObject("BikeSelection");
		var next = BikeButton("next", 0, screen);
		BikeButton("back", 200, screen);
		BikeButton("select", 400, screen);
		Select_Bike_.currentIndex = 1;
		Select_Bike_.back = Select_Bike_.front = false;

		// Back is tapped twice from index 1. The second tap leaves the index at 0, so it stops at
		// the first bike.
		Tap(250);
		Tap(250);
		Assert.Equal(0, Select_Bike_.currentIndex);
		Assert.True(Select_Bike_.back);

		Select_Bike_.xScale0 = 1;
		// While held, next takes its press scale. Once released, it returns to normal, moves the
		// index to 1 and lowers xScale0 from 1 to 0.9.
		TouchAt(50, 50, TouchPhase.Began);
		Assert.Equal(next.press, next.transform.localScale);
		TouchAt(50, 50, TouchPhase.Ended);
		Assert.Equal(next.normal, next.transform.localScale);
		Assert.Equal(1, Select_Bike_.currentIndex);
		Assert.Equal(0.9f, Select_Bike_.xScale0);
		Assert.True(Select_Bike_.front);
		// Four taps from 1 would reach 5, but the index stops at 4, the last of five bikes.
		for (int i = 0; i < 4; i++)
			Tap(50);
		Assert.Equal(4, Select_Bike_.currentIndex);

		// The touch ends at y 300, outside back's box, so it changes nothing.
		TouchAt(250, 50, TouchPhase.Began);
		TouchAt(250, 300, TouchPhase.Ended);
		Assert.Equal(4, Select_Bike_.currentIndex);

		// Select saves the index under bikeKey and leaves a main menu clone as the only object.
		Tap(450);
		Assert.Equal(4, PlayerPrefs.GetInt(StaticVariables.bikeKey));
		Assert.Equal("y", StaticVariables.isAnimate);
		Assert.Equal("MainMenu1(Clone)", Game_Controller.destoryMenu.name);
		Assert.True(screen == null);
		Assert.Single(Host.objects);
	}

	[Fact]
	public void MainMenuRaceAndAboutOpenTheirScreensTwoSecondsLater () {
		// Each screen is still absent 1.7 s after the click and present 0.3 s later, by which time
		// the menu is gone. Only race plays its sound.
		foreach (var (check, screen) in new[] { ("race", "LevelSelection(Clone)"), ("about", "About(Clone)") }) {
			Host.Clear();
			var menu = Game_Controller.destoryMenu = new GameObject("MainMenu1");
			var button = Button<Button_Script>(0, 0, menu);
			button.check = check;
			StaticVariables.isPause = check == "about";
			Click(50, 50);
			Assert.Equal(check == "race", button.GetComponent<AudioSource>().isPlaying);
			Run(1.7f);
			Assert.Null(Find(screen));
			Assert.True(menu != null);
			Run(0.3f);
			Assert.Equal(1, Count(screen));
			Assert.True(menu == null);
		}

		new GameObject("MainMenu1").AddComponent<Button_Script>().race();
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void PauseFreezesTheLevelAndPlayResumesIt () {
		// The pause button is StaticVariables.pause itself, so its click freezes time and removes
		// it. After a second pause button is clicked, there is exactly one PauseScene clone.
		var pauseButton = Button<Button_Script>(0, 0);
		pauseButton.check = "pause";
		var pause = StaticVariables.pause = pauseButton.gameObject;
		Click(50, 50);
		Assert.Equal(0, Time.timeScale);
		Assert.True(StaticVariables.isPause);
		Assert.True(pause == null);
		Assert.Equal("s", StaticVariables.isSpeed);
		Assert.Contains("ads: ShowUnityAd", log.ToString());
		Button<Button_Script>(0, 0).check = "pause";
		Click(50, 50);
		Assert.Equal(1, Count("PauseScene(Clone)"));

		// Play runs once with sound 1 and once with sound 0. Each time it restores time, removes
		// the dialog and makes a PauseButton clone the new pause. isPause stays true only with
		// sound 1.
		foreach (var sound in new[] { 1, 0 }) {
			PlayerPrefs.SetInt(StaticVariables.soundKey, sound);
			var dialog = Find("PauseScene(Clone)") ?? new GameObject("PauseScene");
			var play = Button<Button_Script>(200, 0, dialog);
			play.check = "play";
			play.levelComp = dialog;
			play.pauseButton = Resources.Load("PauseButton") as GameObject;
			Click(250, 50);
			Assert.Equal(1, Time.timeScale);
			Assert.True(dialog == null);
			Assert.Equal("PauseButton(Clone)", StaticVariables.pause.name);
			Assert.Contains(StaticVariables.pause, Host.objects);
			Assert.False(StaticVariables.isBackKeyDialog);
			Assert.Equal(sound == 1, StaticVariables.isPause);
		}
	}

	[Fact]
	public void MenuButtonsResetTheLevelAndBuildTheMenuAnew () {
		// Both buttons reset the level's statics and time and leave only a new main menu.
		// pauseMenu sets isAnimate to n, where menu sets it to y.
		foreach (var check in new[] { "menu", "pauseMenu" }) {
			Host.Clear();
			var level = StaticVariables.levelObject = new GameObject("Level1");
			var dialog = new GameObject("Dialog");
			Button<Button_Script>(0, 0, dialog).check = check;
			StaticVariables.coinCounter = 5;
			StaticVariables.isBikeBlast = true;
			StaticVariables.isAnimate = "y";
			Time.timeScale = 0;
			Click(50, 50);
			Assert.Equal(0, StaticVariables.coinCounter);
			Assert.False(StaticVariables.isBikeBlast);
			Assert.Equal(1, Time.timeScale);
			Assert.Equal(check == "menu" ? "y" : "n", StaticVariables.isAnimate);
			Assert.Equal("MainMenu1(Clone)", Game_Controller.destoryMenu.name);
			Assert.Single(Host.objects);
			Assert.True(level == null && dialog == null);
		}

		Button<Button_Script>(0, 0).check = "main";
		StaticVariables.isPause = true;
		StaticVariables.coinCounter = 5;
		Click(50, 50);
		Assert.False(StaticVariables.isPause);
		Assert.Equal(0, StaticVariables.coinCounter);
	}

	[Fact]
	public void ReplayAndContinueRebuildTheLevelTwoSecondsLater () {
		// While dialog is null, the click does nothing for three seconds. Once dialog is set, the
		// click moves the camera to x -17.8 at once. Two seconds later it brings the same level
		// for replay, the next level for con, or a coming-soon dialog for con at level 30.
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		foreach (var (check, levelNo, next) in new[] { ("replay", 3, "Level3(Clone)"), ("con", 3, "Level4(Clone)"), ("con", 30, "ComingSoon Dialog(Clone)") }) {
			camera.transform.position = new Vector3(40, 1, -10);
			var dialog = new GameObject("LevelComplete");
			Button<Button_Script>(0, 0, dialog).check = check;
			StaticVariables.levelNo = levelNo;
			StaticVariables.dialog = null;
			Click(50, 50);
			Run(3);
			Assert.Equal(40, camera.transform.position.x);
			Assert.True(dialog != null);

			StaticVariables.dialog = dialog;
			StaticVariables.coinCounter = 5;
			Click(50, 50);
			Assert.Equal(new Vector3(-17.8f, 1, -10), camera.transform.position);
			Assert.Equal(0, StaticVariables.coinCounter);
			Run(1.7f);
			Assert.True(dialog != null);
			Run(0.3f);
			Assert.Equal(next, StaticVariables.levelObject.name);
			Assert.True(dialog == null);
		}
	}

	[Fact]
	public void RidingControlsSetTheSpeedFromTheTouchedHalf () {
		// Screen.width is 1000, so a touch at 700 lies in the right half and sets t with the
		// engine sound, and one at 300 sets f. Release gives s with the bike idle. After a blast,
		// a right-half touch stays at s.
		Application.platform = RuntimePlatform.Android;
		var controller = new GameObject("Controller");
		controller.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 1000, 500);
		var engine = controller.AddComponent<AudioSource>();
		controller.AddComponent<ControllerScript>();
		TouchAt(700, 100, TouchPhase.Began);
		Assert.Equal("t", StaticVariables.isSpeed);
		Assert.True(engine.isPlaying);
		TouchAt(700, 100, TouchPhase.Ended);
		Assert.Equal("s", StaticVariables.isSpeed);
		Assert.False(engine.isPlaying);
		Assert.True(StaticVariables.isBikeIdle);
		TouchAt(300, 100, TouchPhase.Began);
		Assert.Equal("f", StaticVariables.isSpeed);
		TouchAt(300, 100, TouchPhase.Ended);

		StaticVariables.isBikeBlast = true;
		TouchAt(700, 100, TouchPhase.Began);
		Assert.Equal("s", StaticVariables.isSpeed);
		Assert.True(StaticVariables.isBikeMove);

		// On the editor platform the same speeds come from the mouse on the accelerate button.
		Application.platform = RuntimePlatform.WindowsEditor;
		Button<Button_Script>(0, 0).check = "accelerate";
		Press(50, 50);
		Assert.Equal("t", StaticVariables.isSpeed);
		Release(50, 50);
		Assert.Equal("s", StaticVariables.isSpeed);
	}
}
