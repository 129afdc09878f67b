/*
 * Notification carrying the chosen tarneeb suit with a bid and a player number; GameMind reads
 * only the suit.
 */
using UnityEngine;

public class TarneebNotification : Notification {

	public CardSigns sign;
	public int bid;
	public int playerNumber;
	
	public TarneebNotification (NotificationType type, CardSigns sign, int bid, int playerNumber) : base(type) 
	{
		this.bid = bid;
		this.playerNumber = playerNumber;
		this.sign = sign;
	}
}
