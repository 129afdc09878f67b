/*
 * Bid request carrying the current highest bid and whether passing is allowed, posted by
 * Player.Bid.
 */
using UnityEngine;

public class InputBidNotification : Notification {

	public int highestBid;
	public bool canPass;
	
	public InputBidNotification (NotificationType type, int highestBid, bool canPass) : base(type) 
	{
		this.highestBid = highestBid;
		this.canPass = canPass;
	}
}
