using UnityEngine;

public class WithDraws {
	// The withdraw dialog, which Button_Script.NoButton removes.
	public static GameObject destoryWith;
}
