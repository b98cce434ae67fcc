/*
 * Rotates this object from touch drags within clamped limits: each touch's frame movement shifts
 * the target angles rotx and roty, and every frame the shown angles ease toward those targets with
 * SmoothDamp.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class SmoothRotationScript : MonoBehaviour {
	public float speed=0.18f;
	public float speed_zoomed=0.06f;
	public float smoothTime = 0.3f;
	public float minRotY = -30.0f;
	public float maxRoty = 30.0f;
	public float minRotx = -30.0f;
	public float maxRotx = 30.0f;
	public float rotx;
	private float roty;
	private float xSmooth;
	private float ySmooth;
	private float xVelocity;
	private float yVelocity;
	public Camera FrontViewCamera;
	private bool isZoomed;
	private Ray ray;
	private RaycastHit hit;
 
	void Start ()
	{
	}
 
	void Update ()
	{

Debug.Log("Smooth Rot");
		if(Input.touchCount>0){
			
			EventSystem es = EventSystem.current;
			// A single touch while a UI object named Slider is selected is left to the slider and
			// does not rotate.
			if(Input.touchCount==1&&es!=null && es.currentSelectedGameObject!=null && es.currentSelectedGameObject.name.Equals("Slider"))
			Debug.Log("name is "+es.currentSelectedGameObject.name);
			else{
				for (int i = 0; i < Input.touchCount; ++i) {
					ray = FrontViewCamera.ScreenPointToRay(Input.GetTouch(i).position);
					// Each touch adds its own delta, so two fingers dragging together turn twice
					// as far; a 10 pixel horizontal drag at speed 0.18 lowers rotx by 1.8.
					rotx-=Input.GetTouch(i).deltaPosition.x * speed;
					roty-=Input.GetTouch(i).deltaPosition.y * speed;
					rotx = Mathf.Clamp(rotx, minRotx , maxRotx);
					roty = Mathf.Clamp(roty, minRotY , maxRoty);
				}

			Debug.Log ("rotx "+rotx);
			}
		}
		// Smoothing runs every frame, so the rotation keeps easing to its target after the fingers lift.
		xSmooth = Mathf.SmoothDamp (xSmooth, rotx, ref xVelocity, smoothTime);
		ySmooth = Mathf.SmoothDamp (ySmooth, roty, ref yVelocity, smoothTime);
		transform.localEulerAngles = new Vector3 (ySmooth, -xSmooth, 0);
			

	}
}
