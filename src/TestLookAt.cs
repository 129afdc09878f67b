/*
 * Turns this object every frame to face target, keeping world up.
 */
using UnityEngine;

public class TestLookAt : MonoBehaviour {
	public Transform target ;

	void Start () {
	}

	void Update () {
		transform.LookAt(target,Vector3.up) ;
	}
}
