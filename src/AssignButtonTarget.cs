/*
 * When its tk2dButton has no target, sends clicks to the root object with this object's name as
 * the message.
 */
using UnityEngine;

public class AssignButtonTarget : MonoBehaviour {

	void Start () {

	if(GetComponent<tk2dButton>().targetObject == null)
	{
	GetComponent<tk2dButton>().targetObject = transform.root.gameObject;
	GetComponent<tk2dButton>().messageName = this.gameObject.name;
	}

	}

	void Update () {
	
	}

}
