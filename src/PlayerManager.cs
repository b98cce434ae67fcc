/*
 * Picks the path for the current level: every child of pathManager is hidden, and the one chosen
 * through levelNumbers is shown and handed to the player's hoMove.
 */
using UnityEngine;
public class PlayerManager : MonoBehaviour {
	public GameObject pathManager;
	GameObject[] paths;
	public GameObject player;
	int[] levelNumbers;

	void Start () {
		paths  = new GameObject[pathManager.transform.childCount];
		for(int i=0;i<pathManager.transform.childCount;i++){
			paths[i] = pathManager.transform.GetChild(i).gameObject;
			paths[i].SetActive(false);
		}
		// Levels 0 to 9 use the five paths twice, so levelNo 7 takes path 2.
		levelNumbers = new int[]{0,1,2,3,4,0,1,2,3,4};
		paths[levelNumbers[GameConstants.levelNo]].SetActive(true);
		player.GetComponent<hoMove>().pathContainer = paths[levelNumbers[GameConstants.levelNo]].GetComponent<PathManager>();
		player.GetComponent<hoMove>().StartMove();
	}
}
