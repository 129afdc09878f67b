/*
 * Notification carrying an enemy's hand as card strings together with that enemy's number.
 */
using UnityEngine;

public class EnemyHandNotification : Notification {

	public string[] enemyHand;
	public int enemyNumber;

	public EnemyHandNotification (NotificationType type, string[] enemyHand, int enemyNumber) : base(type) 
	{
		this.enemyHand = enemyHand;
		this.enemyNumber = enemyNumber;
	}
}
