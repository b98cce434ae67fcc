using UnityEngine;

/// <summary>
/// The player boat's motor. hudSpeed and hudSteer (-1 to 1) come from the HUD buttons.
/// </summary>
public class BikeControl : MonoBehaviour {

	[HideInInspector] public GamePlayBridge gamePlayeBridge;
	[HideInInspector] public float hudSpeed;
	[HideInInspector] public float hudSteer;
	[HideInInspector] public float speed;
	public float maxSpeed = 120f;
	public float acceleration = 40f;
	public float turnSpeed = 60f;

	/// <summary>
	/// Speeds up towards hudSpeed times the top speed, turns with hudSteer and moves forward.
	/// </summary>
	void FixedUpdate () {
		speed = Mathf.MoveTowards(speed, hudSpeed * maxSpeed, acceleration * Time.deltaTime);
		transform.Rotate(0f, hudSteer * turnSpeed * Time.deltaTime, 0f);
		transform.Translate(Vector3.forward * speed * Time.deltaTime);
		if(hudSpeed > 0f)
			gamePlayeBridge.soundManager.increaseEngineSoundPitch();
		else
			gamePlayeBridge.soundManager.decreasePitch();
	}
}
