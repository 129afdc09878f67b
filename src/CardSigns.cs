/// <summary>
/// The four suits in deal order, then NoSign for "no suit yet" or "any suit".
/// </summary>
public enum CardSigns {
	Hearts,
	Diamonds,
	Clubs,
	Spades,
	NoSign
}
