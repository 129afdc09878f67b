using UnityEngine;
using System.Collections;

public class ArrowScene : MonoBehaviour {
	
	public Transform target;
	
	public float speed;
	public float distance;
	public float pingSpeed;
	public float pongSpeed;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public void ChangeTarget()
	{
		StopAllCoroutines();
		StartCoroutine(moveToTarget());
	}
	
	
	public void Ping()
	{
		StopAllCoroutines();
		StartCoroutine(PingPong());
	}
		
	/// <summary>
	/// Each frame covers a fraction of the remaining gap, so the arrow slows near the target and
	/// stops within distance.
	/// </summary>
	IEnumerator moveToTarget()
	{
		while(Vector3.Distance(target.position, transform.position) > distance)
		{
			transform.position = Vector3.Lerp(transform.position, target.position, Time.smoothDeltaTime * speed);
			yield return 0;	
		}
		
		Ping();
	}
	
	IEnumerator PingPong()
	{
		while(Vector3.Distance(target.position, transform.position) > distance)
		{
			transform.position = Vector3.Lerp(transform.position, target.position, Time.smoothDeltaTime * pingSpeed);
			yield return 0;
		}
		
		// Backs off along the arrow's own negative z axis until it is distance + 20 away. Then
		// Ping starts the cycle again, endlessly. Each ChangeTarget or Ping call stops the
		// running coroutine first.
		while(Vector3.Distance(target.position, transform.position) < distance + 20)
		{
			Vector3 localTemp = transform.InverseTransformPoint(transform.position);
			localTemp = Vector3.Lerp(localTemp, new Vector3(localTemp.x, localTemp.y, localTemp.z - pongSpeed), Time.smoothDeltaTime * pingSpeed);
			transform.position = transform.TransformPoint(localTemp);
			
			yield return 0;
		}
                
		Ping();
	}
}
