using UnityEngine;

/// <summary>
/// Each child of this object is one level's group of checkpoints, in course order; only the
/// current checkpoint of the level at GameConstants.levelNo is active.
/// </summary>
public class CheckPointManager : MonoBehaviour {

	[HideInInspector] public GamePlayBridge gamePlayeBridge;
	// The countdown of each level in seconds, indexed by GameConstants.levelNo.
	public float[] levelTimes;
	Transform checkPoints;
	int currentIndex;

	// Set up in Awake, since RaceManager.Start already asks for distances.
	void Awake () {
		for(int i=0;i<transform.childCount;i++)
			transform.GetChild(i).gameObject.SetActive(i == GameConstants.levelNo);
		checkPoints = transform.GetChild(GameConstants.levelNo);
		currentIndex = 0;
		for(int i=0;i<checkPoints.childCount;i++)
			checkPoints.GetChild(i).gameObject.SetActive(i == currentIndex);
	}

	/// <summary>
	/// The player's boat reached the current checkpoint: the next one is enabled, and after the
	/// last the level is won.
	/// </summary>
	public void enableNextCheckPoint(){
		checkPoints.GetChild(currentIndex).gameObject.SetActive(false);
		currentIndex++;
		if(currentIndex < checkPoints.childCount)
			checkPoints.GetChild(currentIndex).gameObject.SetActive(true);
		else
			gamePlayeBridge.hudScript.GameCompleted(true);
	}

	public int getCurrentCheckPointIndex(){
		return currentIndex;
	}

	/// <summary>
	/// Null once every checkpoint is passed.
	/// </summary>
	public Transform getCurrentCheckPoint(){
		return currentIndex < checkPoints.childCount ? checkPoints.GetChild(currentIndex) : null;
	}

	/// <summary>
	/// -10 once index is past the last checkpoint.
	/// </summary>
	public float getDistancefromSpecificCheckPoint(int index, Vector3 position){
		if(index >= checkPoints.childCount)
			return -10f;
		return Vector3.Distance(checkPoints.GetChild(index).position, position);
	}

	public float getDistanceFromCurrentCheckpoint(Vector3 position){
		return getDistancefromSpecificCheckPoint(currentIndex, position);
	}

	public float getTotalTimeOfLevel(){
		return levelTimes[GameConstants.levelNo];
	}
}
