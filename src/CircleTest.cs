using UnityEngine;

/// <summary>
/// Lays the avatars out evenly on a circle and spins the ring with a horizontal swipe that slows
/// down over time.
/// </summary>
public class CircleTest : MonoBehaviour {

	public Transform[] avatars;
	public float radius;
	public float speed;
	
	// Use this for initialization
	void Start () {
		// With 7 avatars the step is 51.43 degrees, so every gap is the same.
		float ang = 360f / avatars.Length;
		float curAng = 0;
		foreach(Transform avatar in avatars) {
			avatar.position = RandomCircle(transform.position, radius, curAng);
			curAng += ang;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).deltaPosition.x > 0) {
				Debug.Log(Input.GetTouch(0).deltaPosition.x);
			}
			if (Input.GetTouch(0).phase == TouchPhase.Moved) {
				// Swiping right turns the ring one way and left the other, because of the minus
				// sign.
				speed += (Input.GetTouch(0).deltaPosition.x * Time.smoothDeltaTime) * -1f;
			}
		}
		if (speed != 0) {
			transform.Rotate(0, speed, 0, Space.World);
			// Speed only eases toward zero and never reaches it exactly, so Rotate keeps running
			// with tiny values.
			speed = Mathf.Lerp(speed, 0f, Time.smoothDeltaTime * 5);
		}
	}
	
	Vector3 RandomCircle(Vector3 center, float radius, float ang) {
		Vector3 pos;
		pos.x = center.x + radius * Mathf.Sin(ang * Mathf.Deg2Rad);
		pos.z = center.z + radius * Mathf.Cos(ang * Mathf.Deg2Rad);
		pos.y = center.y;
		return pos;
	}
}
