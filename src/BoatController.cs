/*
 * Ties the player's boat to its effects and HUD. Start caches the fountain emitter's inspector
 * sizes and energies, shows only the boat model at GameConstants.vehiclIndex and zeroes the HUD
 * inputs. Contact with a collider tagged water then reshapes the fountain by speed, and
 * updatePosition passes the race rank to the HUD.
 */
using UnityEngine;
using System;

public class BoatController : MonoBehaviour {
	
	struct FountainParticlesParams{
		public float minSize;
		public float maxSize;
		public float minEnergy;
		public float maxEnergy;
	}
	
	public GamePlayBridge gamePlayeBridge;
	
	public JoyStick joystick;
	public BikeControl bikeControl;
	[HideInInspector] public int position = 1;
	public ParticleEmitter particleFountain;
	public ParticleEmitter splash;
	public GameObject[] boats;
	/// <summary>
	/// Inspector values of the fountain, captured in Start and put back whenever speed is 100 or
	/// more while on water.
	/// </summary>
	FountainParticlesParams savedFountain;

	void Start () {
		savedFountain.minSize = particleFountain.minSize;
		savedFountain.maxSize = particleFountain.maxSize;
		savedFountain.minEnergy = particleFountain.minEnergy;
		savedFountain.maxEnergy = particleFountain.maxEnergy;
		for(int i=0;i<boats.Length;i++){
			boats[i].SetActive(false);
		}
		boats[GameConstants.vehiclIndex].SetActive(true);
		bikeControl.hudSpeed = 0f;
		bikeControl.hudSteer = 0f;
	}
 
 	void FixedUpdate () {
		if(!gamePlayeBridge.raceManager.isGameStarted)
			return;
 		if(gamePlayeBridge.hudScript.isGameOver){
 			bikeControl.hudSpeed = 0f;
 			bikeControl.hudSteer = 0f;
 			return;
 		}
	}
 	
 	void OnCollisionStay(Collision collision) {
		if(collision.collider.tag.ToLower() == "water"){
			
			// Speed bands: below 50 uses a small fixed spray, 50 up to 100 a medium one, and 100
			// or above the cached inspector values; for example speed 75 gives sizes 0.5 to 0.8
			// and energy 1 to 1.2.
			if(bikeControl.speed < 50f){
				particleFountain.minSize = 0.3f;
				particleFountain.maxSize = 0.6f;
				particleFountain.minEnergy = 0.5f;
				particleFountain.maxEnergy = 0.8f;
			}else if(bikeControl.speed >= 50f && bikeControl.speed < 100f){
				particleFountain.minSize = 0.5f;
				particleFountain.maxSize = 0.8f;
				particleFountain.minEnergy = 1f;
				particleFountain.maxEnergy = 1.2f;
			}else{
				particleFountain.minSize = savedFountain.minSize;
				particleFountain.maxSize = savedFountain.maxSize;
				particleFountain.minEnergy = savedFountain.minEnergy;
				particleFountain.maxEnergy = savedFountain.maxEnergy;
			}
		}
 	}
 
 	void OnCollisionExit(Collision collision) {
		if(collision.collider.tag.ToLower() == "water"){
			// Zero size and zero energy leave the fountain's particles invisible and without
			// lifetime until the boat touches water again.
			particleFountain.minSize = 0f;
			particleFountain.maxSize = 0f;
			particleFountain.minEnergy = 0f;
			particleFountain.maxEnergy = 0f;
		}
 	}
 	
 	public void updatePosition(int newPosition){
 		position = newPosition;
 		gamePlayeBridge.hudScript.updatePoisition(position);
 	}
}
