/*
 * Central hub for one gameplay scene: in Awake it hands itself to each linked component, so they
 * can reach one another through its fields before their Start methods run.
 */
using UnityEngine;
public class GamePlayBridge : MonoBehaviour {
	
	public GameObject player;
	public BoatController boatController;
	public BikeControl bikeController;
	public RaceManager raceManager;
	public CheckPointManager checkPointManager;
	public HudScript hudScript;
	public Arrow arrow;
	public SoundManager soundManager;
	
	void Awake(){
		checkPointManager.gamePlayeBridge = this;
		boatController.gamePlayeBridge = this;
		bikeController.gamePlayeBridge = this;
		hudScript.gamePlayBridge = this;
		arrow.gamePlayeBridge = this;
		soundManager.gamePlayeBridge = this;
		raceManager.gamePlayeBridge = this;
	}
}
