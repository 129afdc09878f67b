using UnityEngine;

/// <summary>
/// Menu choices kept in statics so they carry over when a new scene loads.
/// </summary>
public class MenuGlobalData {
	public static int avatar;
	public static int place;
	public static int difficaulty;

	/// <summary>
	/// Avatars in the order the menu lists them; SceneManager indexes Avatars[] by the value.
	/// </summary>
	public class Avatar {
		public const int Skeleton = 0;
		public const int Girl = 1;
		public const int Musician = 2;
		public const int Shanab = 3;
		public const int Driod = 4;
		public const int Man = 5;
		public const int Antar = 6;
		public const int Mask = 7;
		public const int Mafia = 8;
		public const int Boy = 9;
	}

	/// <summary>
	/// Levels as Enemy's switch reads them.
	/// </summary>
	public class Difficaulty {
		public const int Baby = 0;
		public const int Lion = 1;
		public const int Arabian = 2;
	}
}
