using UnityEngine;

public class Arrow : MonoBehaviour {

	[HideInInspector] public GamePlayBridge gamePlayeBridge;

	/// <summary>
	/// Faces the current checkpoint each frame; after the last one it stays as it is.
	/// </summary>
	void Update () {
		Transform checkPoint = gamePlayeBridge.checkPointManager.getCurrentCheckPoint();
		if(checkPoint != null)
			transform.LookAt(checkPoint.position);
	}
}
