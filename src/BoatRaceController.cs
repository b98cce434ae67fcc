/*
 * Moves an AI boat through checkpoints: once the race starts, each frame it asks the checkpoint
 * manager for its distance to checkpoint currentIndex. It moves on to the next checkpoint when
 * closer than 25 units, and marks itself completed when the manager returns -10.
 */
using UnityEngine;

public class BoatRaceController : MonoBehaviour {
	
  	[HideInInspector]  public RaceManager raceManger;
	public int position;
	hoMove hoMoveScript;
	[HideInInspector]  public int currentIndex;
	[HideInInspector]  public bool isCompleted;
	
	
	void Start () {
		currentIndex = 0;
		isCompleted = false;
		hoMoveScript = GetComponent<hoMove>();
	}
	
	public void startRace(){
		hoMoveScript.StartMove();
	}
	// Update is called once per frame
	void Update () {
 		if(!raceManger.isGameStarted)
			return;
		float dist = getDistance();
		if(dist == -10f){
 			isCompleted = true;
 			return;
		}
		if(dist<25f)
		currentIndex ++;
	}
	
	public float getDistance(){
		return raceManger.gamePlayeBridge.checkPointManager.getDistancefromSpecificCheckPoint(currentIndex,transform.position);
	}
}
