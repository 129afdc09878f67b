/*
 * Notification carrying the card string one enemy played together with that enemy's number.
 */
using UnityEngine;

public class EnemyPlayNotification : Notification {

	public string enemyCard;
	public int enemyNumber;

	public EnemyPlayNotification (NotificationType type, string enemyCard, int enemyNumber) : base(type) 
	{
		this.enemyCard = enemyCard;
		this.enemyNumber = enemyNumber;
	}
}
