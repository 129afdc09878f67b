using UnityEngine;

/// <summary>
/// Menu choices kept in statics so they carry over when a new scene loads.
/// </summary>
public class MenuGlobalData {
	public static int avatar;
	public static int place;
	public static int difficaulty;

}
