/*
 * Hides both banners at start; ShowWinner reveals one once a team's StatsCenter overall score
 * reaches 51, checking them first.
 */
using UnityEngine;

public class GameOverBanner : MonoBehaviour {

	public GameObject usBanner;
	public GameObject themBanner;

	void Start () {
		themBanner.SetActive(false);
		usBanner.SetActive(false);
	}

	void Update () {
	
	}

	public void ShowWinner () {
		if (StatsCenter.themOverallScore >= 51) {
			themBanner.SetActive(true);
		}
		else if (StatsCenter.usOverallScore >= 51) {
			usBanner.SetActive(true);
		}
	}

}
