// Does the engine's part for the start scene: makes its objects, runs two seconds of frames and
// prints what the scene then holds.
using UnityEngine;

var mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
mainCamera.AddComponent<Camera>();
mainCamera.AddComponent<CameraMover>();
new GameObject("Game_Controller").AddComponent<Game_Controller>();

for (int i = 0; i < 120; i++)
	Host.Frame(1f / 60);

System.Console.WriteLine("Scene:");
foreach (var gameObject in Host.objects)
	System.Console.WriteLine("  " + gameObject.name);
