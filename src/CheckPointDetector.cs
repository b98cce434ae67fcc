using UnityEngine;

public class CheckPointDetector : MonoBehaviour {

 	CheckPointManager manager;
	// Use this for initialization
	void Start () {
		
		// Walks up the parents to the nearest CheckPointManager; if none is found manager stays
		// null and a trigger would throw.
		Transform parent = transform.parent;
 		while (parent!=null && manager == null){
 			manager = parent.gameObject.GetComponent<CheckPointManager>();
 			parent = parent.transform.parent;
 		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
 	
 	void OnTriggerEnter(Collider collider){
 		if(collider.tag == "Boat")
 			manager.enableNextCheckPoint();
 	}
}
