/*
 * Notification carrying one enemy's bid amount together with that enemy's number.
 */
using UnityEngine;

public class EnemyBidNotification : Notification {

	public int enemyBid;
	public int enemyNumber;

	public EnemyBidNotification (NotificationType type, int enemyBid, int enemyNumber) : base(type) 
	{
		this.enemyBid = enemyBid;
		this.enemyNumber = enemyNumber;
	}
}
