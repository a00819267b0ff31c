using UnityEngine;

/// <summary>
/// The game's shared state, read and set by the scripts of the menus, the dialogs and the level.
/// </summary>
public class StaticVariables {
	public static string isSpeed="s";
	public static string isAnimate="n";
	public static int levelNo=1;
	public static int coinCounter;
	public static float cameraEndPoint;
	public static float brakeTorque;
	public static Transform camFollowBody;
	public static GameObject levelObject,dialog,pause,currentCoin;
	public static string bikeKey="bike";
	public static string soundKey="sound";
	public static bool isHelpRead,isPause,isBackKeyDialog,isDialogShow;
	public static bool isBikeBlast,isBikeIdle,isBikeMove,isLevelClear,isSoundPlay,grounded;

	/// <summary>
	/// Puts back the starting values of what riding a level changes, and normal time. levelNo and
	/// isPause are left to the callers.
	/// </summary>
	public static void levelDefaultValue(){
		isSpeed="s";
		isBikeBlast=false;
		isLevelClear=false;
		grounded=false;
		isBikeMove=false;
		isBikeIdle=false;
		isSoundPlay=false;
		coinCounter=0;
		currentCoin=null;
		brakeTorque=0;
		Time.timeScale=1;
	}
}
