/*
 * Floating score label: Update lifts it 100 world units per second from the start, and showScore
 * writes a plus sign and the score, then destroys the object three seconds later.
 */
using UnityEngine;
public class TextAnimation : MonoBehaviour {

	private float alphaValue;
	private bool startAnimation = false; 
	// Use this for initialization
	void Start () {
	
	} 
	
 	public void showScore(int score){
		gameObject.GetComponent<TextMesh>().text = "+"+score;
		startAnimation = true;
		alphaValue = 255f;
		Invoke("delAfterAnimation",3f);
	}
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.up * 100 * Time.deltaTime, Space.World);
	}
	
	private void delAfterAnimation(){
		Destroy(transform.gameObject);
	}
}
