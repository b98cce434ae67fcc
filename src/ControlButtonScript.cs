/*
 * Turns touches on an on-screen button into HUD throttle or steer values on the bike controller.
 * After the race starts, a touch that begins with a HUD-camera ray hitting this object claims the
 * button by its finger id and sets the input. When that finger ends or is cancelled, the input
 * returns to zero.
 */
using UnityEngine;
public class ControlButtonScript : MonoBehaviour {
	
	public GamePlayBridge gamePlayeBridge;
	private Camera hudCamera;
	public bool upButton = false;
	public bool downButton = false;
	public bool rightButton = false;
	public bool leftButton = false;
	/// <summary>
	/// -1 means no finger currently holds this button.
	/// </summary>
	private int fingerId = -1;
	
	void Start () {
		hudCamera = gamePlayeBridge.hudScript.gameObject.GetComponent<Camera>();
		gamePlayeBridge.bikeController.hudSpeed = 0f;
		gamePlayeBridge.bikeController.hudSteer = 0f;
	}
	
	void Update()
	{
		if(!gamePlayeBridge.raceManager.isGameStarted)
			return;
		if(gamePlayeBridge.hudScript.isGameOver){
 			gamePlayeBridge.bikeController.hudSpeed = 0f;
 			gamePlayeBridge.bikeController.hudSteer = 0f;
 			return;
 		}
		Ray ray = hudCamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
		for(int i=0;i<Input.touches.Length;i++){ 
			Touch touch = Input.touches[i];  
			ray = hudCamera.ScreenPointToRay(touch.position);
			if (touch.phase == TouchPhase.Began){
				if (Physics.Raycast(ray,out hit) && hit.collider.gameObject == transform.gameObject){
					fingerId = touch.fingerId;
					onTouchDown();
                }
            }
			// Only the finger that pressed this button can release it, so touches ending elsewhere
			// leave its input alone.
			if(touch.fingerId == fingerId)  
				if(touch.phase == TouchPhase.Ended||touch.phase == TouchPhase.Canceled) 
                	onTouchUp();
		}
	}
	
	
	private void onTouchDown(){
		if(upButton)
			gamePlayeBridge.bikeController.hudSpeed = 1f;
		else if(downButton)
			gamePlayeBridge.bikeController.hudSpeed = -1f;
		else if(rightButton)
			gamePlayeBridge.bikeController.hudSteer = 1f;
		else if(leftButton)
			gamePlayeBridge.bikeController.hudSteer = -1f;
		
	}
	
	
	private void onTouchUp(){
		fingerId = -1;
		if(upButton||downButton)
			gamePlayeBridge.bikeController.hudSpeed = 0f;
		else if(rightButton||leftButton)
			gamePlayeBridge.bikeController.hudSteer = 0f;
	}	
	
	 
}
