/*
 * Sets the rigidbody's centre of mass to the inspector value com every frame.
 */
using UnityEngine;

public class SetCenterOFMass : MonoBehaviour {

	public Vector3 com;

	void Start () {
	
	}
	
	void Update () {
		GetComponent<Rigidbody>().centerOfMass=com;
	}
}
