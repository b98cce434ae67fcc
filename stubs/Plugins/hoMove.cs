// Stands in for the hoMove waypoint mover: after StartMove the object goes through the path's waypoints at speed units a second.
using UnityEngine;

public class hoMove : MonoBehaviour {

	public float speed = 10f;
	public PathManager pathContainer;
	int waypoint = -1;

	public void StartMove(){
		waypoint = 0;
	}

	void Update(){
		if(waypoint < 0 || pathContainer == null || waypoint >= pathContainer.transform.childCount)
			return;
		Vector3 target = pathContainer.transform.GetChild(waypoint).position;
		Vector3 toTarget = target - transform.position;
		float step = speed * Time.deltaTime;
		if(toTarget.magnitude <= step){
			transform.position = target;
			waypoint++;
		}
		else
			transform.position += toTarget * (step / toTarget.magnitude);
	}
}
