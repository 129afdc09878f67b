/// <summary>
/// Table places as stored in MenuGlobalData.place; SceneManager.Awake reads 1 to 4.
/// </summary>
public class Place {
	public const int Baloot = 1;
	public const int PortSaid = 2;
	public const int NYC = 3;
	public const int Shanghai = 4;
}
