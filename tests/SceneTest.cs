using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on an empty scene with the level's state at its start, and builds objects as a
/// scene or a prefab would hold them.
/// </summary>
public abstract class SceneTest {
	protected readonly StringWriter log = new StringWriter();

	protected SceneTest () {
		Host.Clear();
		Console.SetOut(log);
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
		Application.platform = RuntimePlatform.WindowsEditor;
		Screen.width = 1000;
		Screen.height = 500;
		StaticVariables.levelDefaultValue();
		StaticVariables.levelNo = 1;
		StaticVariables.isPause = StaticVariables.isBackKeyDialog = StaticVariables.isDialogShow = StaticVariables.isHelpRead = false;
	}

	protected static GameObject Find (string name) => Host.objects.FirstOrDefault(o => o.name == name);

	protected static int Count (string name) => Host.objects.Count(o => o.name == name);

	// A button's object: a GUITexture of 100 by 100 pixels from x, y, a click sound and the script.
	protected static T Button<T> (float x, float y, GameObject parent = null) where T : Component, new() {
		var button = new GameObject(typeof(T).Name);
		button.transform.parent = parent?.transform;
		button.AddComponent<GUITexture>().pixelInset = new Rect(x, y, 100, 100);
		button.AddComponent<AudioSource>();
		return button.AddComponent<T>();
	}

	protected static void Run (float seconds) {
		for (float time = 0; time < seconds - 0.001f; time += 0.1f)
			Host.Frame(0.1f);
	}

	protected static void Press (float x, float y) {
		Input.SetMouse(new Vector3(x, y, 0), true);
		Host.Frame(0.1f);
	}

	protected static void Release (float x, float y) {
		Input.SetMouse(new Vector3(x, y, 0), false);
		Host.Frame(0.1f);
	}

	protected static void TouchAt (float x, float y, TouchPhase phase) {
		Input.SetTouch(new Vector2(x, y), phase);
		Host.Frame(0.1f);
	}

	protected static void Click (float x, float y) {
		Press(x, y);
		Release(x, y);
	}
}
