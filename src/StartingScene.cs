/*
 * Splash scene: it loads "menu" once loadTimeOut seconds have passed or on any touch, after
 * requesting an interstitial.
 */
using UnityEngine;

public class StartingScene : MonoBehaviour {

	public float loadTimeOut ;

	float timeSnap ;

	void Start () {
		timeSnap = Time.time ;

		GoogleAdmobMobManagera.instance.RequestInterstitial();
		print("Admob Done");
	}

	void Update () {
		
		if (Time.time > timeSnap + loadTimeOut || Input.touchCount > 0) {
			Application.LoadLevel ("menu") ;
		}
	}
}
