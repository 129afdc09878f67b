/*
 * Over about five seconds, drifts the sprite upward while lowering its alpha each frame, then
 * destroys the object.
 */
using UnityEngine;
using System.Collections;

public class FloatingText : MonoBehaviour {
	
	void Start () {
		StartCoroutine(FlyAndFade(5));
	}
	
	void Update () {
	
	}

	IEnumerator FlyAndFade (float time) {
		float t = 0f;
		tk2dBaseSprite textMesh = GetComponent<tk2dBaseSprite>();
		while (t < 1) {
			t += Time.deltaTime / time;
			transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, transform.position.y + 3, transform.position.z), time);
			textMesh.color = Color.Lerp(textMesh.color, new Color(1, 1, 1, textMesh.color.a-0.03f), t);
			yield return 0;
		}
		Destroy(gameObject);
	}

}
