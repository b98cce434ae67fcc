/*
 * Adds a BoxCollider to each direct child whose name contains nameContain; deeper descendants are
 * not visited.
 */
using UnityEngine;

public class EnvColliderPlacement : MonoBehaviour {
	
	public string nameContain;
	void Start () {
 		for(int i=0;i<transform.childCount;i++){
 			GameObject child = transform.GetChild(i).gameObject;
 			if(child.name.Contains(nameContain)){
 				child.AddComponent<BoxCollider>();
 			}
		}	
	}
	
}
