/*
 * Shapes the inspector string with ArabicFixer for right-to-left display and writes it once into
 * this object's tk2dTextMesh.
 */
using UnityEngine;
using UnityArabicSupport ;

public class SetArabic3dText : MonoBehaviour {

	public string text ;

	void Start () {
		ArabicFixer.UseDefaultNumbers();
		gameObject.GetComponent<tk2dTextMesh>().text = ArabicFixer.Fix (text) ;
		gameObject.GetComponent<tk2dTextMesh>().Commit();
	}
	
	void Update () {
	
	}
}
