/*
 * Runs the level's scripts on the stub engine: coins, the front tire's finish and blast handling,
 * the camera's follow, the ground check and the about screen. The tests check the statics, the
 * sounds and the spawned prefab clones. Trigger contacts arrive through SendMessage, and time
 * passes in 0.1 s frames, so each delay is checked on the frame just before it ends and again just
 * after.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest {
	/// <summary>
	/// The two AudioSources are read in order: sounds[0] as the coin sound and sounds[1] as the
	/// finish sound. A tire at x 11 with a levelDistance of 10 finishes the level.
	/// </summary>
	static FrontTire_Script FrontTire (GameObject level, float levelDistance) {
		var tire = new GameObject("FrontTire");
		tire.AddComponent<AudioSource>();
		tire.AddComponent<AudioSource>();
		var script = tire.AddComponent<FrontTire_Script>();
		script.level = level;
		script.levelDistance = levelDistance;
		return script;
	}

	[Fact]
	public void CoinsCountOnceEachAndPlayTheCoinSound () {
		var tire = FrontTire(new GameObject("Level1"), 100);
		var coinText = new GameObject("CoinText").AddComponent<GUIText>();
		var particle = Resources.Load("CoinParticle") as GameObject;
		// Clones of the particle prefab carry Destory_partical_Script. The clone a coin spawns is
		// present 0.6 s after the pickup and gone 0.3 s later.
		particle.AddComponent<Destory_partical_Script>();
		var wheel = new GameObject("Wheel").AddComponent<Collider2D>();
		Coin_Script Coin () {
			var coin = new GameObject("Coin").AddComponent<Coin_Script>();
			coin.text = coinText;
			coin.coinPartical = particle;
			return coin;
		}
		var first = Coin();
		var second = Coin();
		var third = Coin();
		// One frame runs first, so every Start has run before any contact.
		Host.Frame(0.1f);

		// The same coin touched twice in one frame counts once, and the text shows it as 01.
		first.gameObject.SendMessage("OnTriggerEnter2D", wheel);
		first.gameObject.SendMessage("OnTriggerEnter2D", wheel);
		Assert.Equal("01", coinText.text);
		Host.Frame(0.1f);
		// The coin is gone a frame later, and its sound plays through the tire while isSoundPlay
		// stays false.
		Assert.True(first == null);
		Assert.True(tire.sounds[0].isPlaying);
		Assert.False(StaticVariables.isSoundPlay);
		Run(0.5f);
		Assert.NotNull(Find("CoinParticle(Clone)"));
		Run(0.3f);
		Assert.Null(Find("CoinParticle(Clone)"));

		second.gameObject.SendMessage("OnTriggerEnter2D", wheel);
		Assert.Equal("02", coinText.text);
		// After a blast, a touched coin is neither counted nor removed.
		StaticVariables.isBikeBlast = true;
		third.gameObject.SendMessage("OnTriggerEnter2D", wheel);
		Host.Frame(0.1f);
		Assert.Equal(2, StaticVariables.coinCounter);
		Assert.True(third != null);
	}

	[Fact]
	public void FinishingALevelUnlocksTheNextOnceAndShowsLevelComplete () {
		// Both runs use fresh scenes but share one PlayerPrefs file. The Level key still holds ,2
		// after the second finish, so the next level is not added twice.
		for (int finish = 0; finish < 2; finish++) {
			Host.Clear();
			var level = new GameObject("Level1");
			var tire = FrontTire(level, 10);
			var pause = StaticVariables.pause = new GameObject("Pause");
			StaticVariables.isSpeed = "t";
			Host.Frame(0.1f);
			// When the tire passes the distance, the brake torque becomes 25, the speed drops to
			// s, the pause button is removed and the finish sound plays.
			tire.transform.position = new Vector3(11, 0, 0);
			Host.Frame(0.1f);
			Assert.Equal(25, StaticVariables.brakeTorque);
			Assert.Equal("s", StaticVariables.isSpeed);
			Assert.True(pause == null);
			Assert.True(StaticVariables.isLevelClear);
			Assert.True(tire.sounds[1].isPlaying);
			// The level stays for 1.8 s and gives way to LevelComplete within 0.3 s more. Even 2.5
			// s after that there is still only one dialog.
			Run(1.8f);
			Assert.True(level != null);
			Run(0.3f);
			Assert.Equal(",2", PlayerPrefs.GetString("Level"));
			Assert.Equal("LevelComplete(Clone)", StaticVariables.dialog.name);
			Assert.True(level == null);
			Run(2.5f);
			Assert.Equal(1, Count("LevelComplete(Clone)"));
		}
	}

	/// <summary>
	/// A blast set after Start replaces the level with GameOver between 1.8 and 2.2 s later, and an
	/// AdMob ad is shown.
	/// </summary>
	[Fact]
	public void ABlastEndsTheLevelWithGameOver () {
		var level = new GameObject("Level7");
		FrontTire(level, 100);
		StaticVariables.levelNo = 7;
		Host.Frame(0.1f);
		StaticVariables.isBikeBlast = true;
		Run(1.8f);
		Assert.True(level != null);
		Run(0.4f);
		Assert.True(level == null);
		Assert.Equal("GameOver(Clone)", StaticVariables.dialog.name);
		Assert.Contains("ads: ShowAdMob", log.ToString());

		var gameOver = new GameObject("GameOver").AddComponent<Game_Over_Script>();
		gameOver.levelText = new GameObject("LevelText").AddComponent<GUIText>();
		gameOver.timeValue = new GameObject("Score").AddComponent<GUIText>();
		Host.Frame(0.1f);
		Assert.Equal("Level 7", gameOver.levelText.text);
		Assert.Equal("Score 0", gameOver.timeValue.text);
		Assert.Equal(50, gameOver.levelText.fontSize);
		Assert.Equal(50, gameOver.timeValue.fontSize);
	}

	[Fact]
	public void CameraFollowsTheBodyInsideItsWindow () {
		// With no body, the camera stays where it is. With a body, it takes the body's x, and its
		// y reaches 2 but only -0.9892097 when the body is at -2. A body at x 60, past
		// cameraEndPoint 50, or at x -20 leaves the camera where it was.
		var camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<CameraMover>();
		StaticVariables.camFollowBody = null;
		StaticVariables.cameraEndPoint = 50;
		Host.Frame(0.1f);
		Assert.Equal(new Vector3(0, 0, -10), camera.transform.position);

		var body = StaticVariables.camFollowBody = new GameObject("Body").transform;
		void MoveTo (float x, float y, Vector3 expected) {
			body.position = new Vector3(x, y, 0);
			Host.Frame(0.1f);
			Assert.Equal(expected, camera.transform.position);
		}
		MoveTo(3, -2, new Vector3(3, -0.9892097f, -10));
		MoveTo(4, 2, new Vector3(4, 2, -10));
		MoveTo(60, 5, new Vector3(4, 2, -10));
		MoveTo(-20, 5, new Vector3(4, 2, -10));
	}

	[Fact]
	public void OnlyTheRoadGroundsTheBike () {
		var front = new GameObject("FrontCollider");
		front.AddComponent<Front_Collider_Script>();
		front.SendMessage("OnTriggerEnter2D", new GameObject("Wall") { tag = "wall" }.AddComponent<Collider2D>());
		Assert.False(StaticVariables.grounded);
		front.SendMessage("OnTriggerEnter2D", new GameObject("Road") { tag = "road" }.AddComponent<Collider2D>());
		Assert.True(StaticVariables.grounded);
	}

	[Fact]
	public void AboutScreenDrawsItsTextureAndTheStudioText () {
		// The texture fills the 1000 by 500 screen that SceneTest sets. The label is drawn inside
		// a scroll view with white, wrapped text.
		var texture = new Texture();
		new GameObject("About").AddComponent<Gui_text>().texture = texture;
		Host.Frame(0.1f);
		Assert.Same(texture, GUI.texture);
		Assert.Equal(new Rect(0, 0, 1000, 500), GUI.textureRect);
		Assert.Contains("support@studio.example", GUI.label);
		Assert.True(GUI.labelInScrollView);
		Assert.Equal(Color.white, GUI.labelStyle.normal.textColor);
		Assert.True(GUI.labelStyle.wordWrap);
	}
}
