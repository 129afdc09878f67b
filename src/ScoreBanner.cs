/*
 * Rewrites the two overall score labels as "previous (change)\ncurrent" from the StatsCenter
 * totals, taking the previous value from the line after the newline in the current text.
 */
using UnityEngine;

public class ScoreBanner : MonoBehaviour {

	public tk2dTextMesh usScore ;
	public tk2dTextMesh themScore ;

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void UpdateScore () {

		Debug.Log (usScore.text.Substring(usScore.text.IndexOf("\n"))) ;
		Debug.Log (StatsCenter.usOverallScore) ;
		Debug.Log (themScore.text.Substring(themScore.text.IndexOf("\n"))) ;
		Debug.Log (StatsCenter.themOverallScore) ;

		// Substring from IndexOf("\n") keeps the newline, which int.Parse accepts as leading white
		// space, so the text must already contain a newline. Example: "40 (+12)\n52" with a total
		// of 60 becomes "52 (+8)\n60". A zero or negative change has no plus, as in "(0)" or
		// "(-5)".
		int usPreScore = int.Parse (usScore.text.Substring (usScore.text.IndexOf("\n"))) ;
		int themPreScore = int.Parse (themScore.text.Substring (themScore.text.IndexOf("\n"))) ;

		int deltaUS = StatsCenter.usOverallScore - usPreScore ;
		if (deltaUS > 0)
			usScore.text = usPreScore + " (+" + deltaUS + ")\n" + StatsCenter.usOverallScore ;
		else
			usScore.text = usPreScore + " (" + deltaUS + ")\n" + StatsCenter.usOverallScore ;

		int deltaThem = StatsCenter.themOverallScore - themPreScore ;
		if (deltaThem > 0)
			themScore.text = themPreScore + " (+" + deltaThem + ")\n" + StatsCenter.themOverallScore ;
		else
			themScore.text = themPreScore + " (" + deltaThem + ")\n" + StatsCenter.themOverallScore ;

		usScore.Commit () ;
		themScore.Commit () ;
	}
}
