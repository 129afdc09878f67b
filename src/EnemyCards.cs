/*
 * Deals the cards stacked under firstPosition into cardPositions when OnDistributeCards arrives,
 * placing one card every 0.1 s.
 */
using UnityEngine;
using System.Collections;

public class EnemyCards : MonoBehaviour {

	private bool			moving;
	public Transform		firstPosition;
	public Transform[] 		cardPositions;

	void OnEnable () {
		NotificationCenter.defaultCenter.addListener(OnCardsDistributed, NotificationType.OnDistributeCards);
	}

	void OnDestroy () {
		NotificationCenter.defaultCenter.removeListener(OnCardsDistributed, NotificationType.OnDistributeCards);
	}

	void OnCardsDistributed (Notification note) {
		Routine.make(DistCards()).Start();
	}

	IEnumerator DistCards () {
		int cardChildCount = firstPosition.childCount;
		// Runs childCount-1 times and always takes child 0, because each move shifts the rest
		// down. With 14 children, 13 are dealt and one stays.
		for (int i = 0; i < cardChildCount-1; i++) {
			yield return new WaitForSeconds(0.1f);
			Transform cardObj = firstPosition.GetChild(0);
			cardObj.parent = cardPositions[i];
			cardObj.localPosition = Vector3.zero;
			cardObj.localRotation = Quaternion.Euler(Vector3.zero);
		}
	}

	/// <summary>
	/// Animates this component's own transform, not a card's; the moving flag drops any call made
	/// while a move is running.
	/// </summary>
	IEnumerator MoveFromTo (Vector3 pointA, Vector3 pointB, Quaternion cardRotation, Vector3 cardSize, float time) {
		if (!moving) {
			moving = true;
			float t = 0f;
			while (t < 1.0f) {
				t += Time.deltaTime / time;
				transform.localPosition = Vector3.Lerp(pointA, pointB, t);
				transform.localRotation = Quaternion.Lerp(transform.localRotation, cardRotation, t);
				yield return 0;
			}
			moving = false;
		}
	}

	void Start () {

	}

	void Update () {
	
	}

}
