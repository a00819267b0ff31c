/*
 * Draws a full-screen background texture and, on top of it, a scrolling, word-wrapped block of
 * text. Everything is rebuilt on every OnGUI call, so the layout follows the current screen size.
 */
using UnityEngine;

/// <summary>
/// ExecuteInEditMode makes OnGUI draw in the editor too, where Start may not have run yet.
/// </summary>
[ExecuteInEditMode]
public class Gui_text : MonoBehaviour {
	public Texture texture;
	Rect windowRect;
	/// <summary>
	/// Also initialised here so that OnGUI has a style even before Start runs.
	/// </summary>
	GUIStyle style=new GUIStyle();
	public Vector2 scrollPosition = Vector2.zero;
	
	void Start () {
		style=new GUIStyle();
		
	}
	
	
	void OnGUI(){
		// Rebuilt on each call, so the background always covers the current screen.
		windowRect=new Rect(0, 0, Screen.width, Screen.height);
		GUI.DrawTexture (windowRect, texture);
		
		// The viewport leaves a 20-pixel strip at the right. Every draw between BeginScrollView
		// and EndScrollView uses the scroll view's content space, so the two calls must stay
		// paired.
		scrollPosition = GUI.BeginScrollView (new Rect (0, 0,Screen.width-20,Screen.height), scrollPosition,new Rect (0, Screen.height,Screen.width,Screen.height));
		
		// The font stays at 24 pixels whatever the screen size, and wordWrap breaks lines at the
		// label width.
		style.fontSize=24;
		style.wordWrap=true;
		style.normal.textColor=UnityEngine.Color.white;
		
		// The \n pairs make the paragraph breaks inside the label.
		string aboutText="Dalterio is a new start-up company established in 2014, so please support us by downloading our apps.\n\nDalterio provides advanced " +
			"services" +
				" to meet this growing demand created by mobile technology through innovative and custom built mobile application development services.\n\n" +
				"Dalterio is gaining recognition for rendering quality Android App Development Solutions for " +
				"enterprises across the globe. " +
				"Our developers have a good understanding of the " +
				"Android SDK platform and Android Development tools – We are developing many Android Mobile" +
				" applications in varying fields such as Tools," +
				" Business and for the Gaming industry.\n\n" +
				"For suggestions and comments you can e-mail us at support@studio.example.";
		
		// The label is offset 20 by 40 pixels inside the scroll content.
		GUI.Label(new Rect(20,40, Screen.width-20,Screen.height), aboutText,style);
		
		GUI.EndScrollView ();
	}
	
	void value(int a){
	}
}
