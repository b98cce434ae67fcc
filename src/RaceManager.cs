/*
 * Runs a race on the current level: it activates only the level's child object, registers that
 * level's rival boats, runs a countdown, then ranks the player every physics step. Start links
 * each rival to this manager and numbers it. startTimer ticks every two seconds until GO,
 * timeComplete then sets isGameStarted and hides the flag, and enableBoats starts the rivals. Rank
 * comes from comparing each unfinished rival's checkpoint index and distance with the player's.
 */
using UnityEngine;
using System.Collections;

public class RaceManager : MonoBehaviour {

	public GamePlayBridge gamePlayeBridge;

	[HideInInspector]	public int totalBoats;

	private GameObject[] boats;
	/// <summary>
	/// The first tick decrements before showing, so the flag reads 3, 2, 1, then GO.
	/// </summary>
	private int counter=4;

	[HideInInspector]	public bool isGameStarted;

	[HideInInspector]	public TextMesh counterFlag;

	void Start () {

		for(int i=0; i<transform.childCount; i++)
			transform.GetChild(i).gameObject.SetActive(false);

		transform.GetChild(GameConstants.levelNo).gameObject.SetActive(true);

		GameObject rivalBoats = transform.GetChild(GameConstants.levelNo).GetChild(0).gameObject;
		totalBoats = rivalBoats.transform.childCount;
		// Counts the rivals plus the player.
		GameConstants.totalRaceBoats = totalBoats+1;

		// With no rivals there is no countdown or ranking, so the race starts at once and the
		// position text is hidden.
		if(totalBoats==0)
		{
			isGameStarted=true;
			gamePlayeBridge.hudScript.hidePositionText();
			return;
		}

		counterFlag=transform.GetChild(GameConstants.levelNo).GetChild(2).GetChild(0).gameObject.GetComponent<TextMesh>();
		StartCoroutine(startTimer());

		boats=new GameObject[totalBoats];
		for(int i=0; i<totalBoats; i++)
		{
			boats[i]=rivalBoats.transform.GetChild(i).gameObject;
			boats[i].GetComponent<BoatRaceController>().raceManger=this;
			boats[i].GetComponent<BoatRaceController>().position=i+1;
		}

		gamePlayeBridge.boatController.updatePosition(totalBoats+1);
		computePlayerPosition();
	}

	void FixedUpdate () {
	
		if(!isGameStarted)
			return;

		if(totalBoats==0)
			return;

		if(!gamePlayeBridge.hudScript.isGameOver)
		computePlayerPosition();
	}

	void computePlayerPosition()
	{
		// Starts last and moves up one place for each unfinished rival behind the player;
		// completed rivals always stay ahead. E.g. 3 rivals, one at a lower checkpoint index,
		// gives position 3.
		int position=totalBoats+1;

		for(int i=0; i<totalBoats; i++)
		{
			if(!boats[i].GetComponent<BoatRaceController>().isCompleted)
			{
				if(boats[i].GetComponent<BoatRaceController>().currentIndex<gamePlayeBridge.checkPointManager.getCurrentCheckPointIndex())
				{
					position--;
				}
				else if(boats[i].GetComponent<BoatRaceController>().currentIndex==gamePlayeBridge.checkPointManager.getCurrentCheckPointIndex())
				{
					if(boats[i].GetComponent<BoatRaceController>().getDistance()>gamePlayeBridge.checkPointManager.getDistanceFromCurrentCheckpoint(gamePlayeBridge.boatController.gameObject.transform.position))
						position--;
				}
			}
		}

		gamePlayeBridge.boatController.updatePosition(position);
	}	

	IEnumerator startTimer()
	{
		counter--;
		counterFlag.text=counter+string.Empty;
		if(counter==0)
		{
			counterFlag.text="GO";
			StartCoroutine(timeComplete());
		}

		// Each count shows for two seconds, and the coroutine restarts itself until counter
		// reaches zero.
		yield return new WaitForSeconds(2f);
		if(counter>0)
			StartCoroutine(startTimer());
	}	

	IEnumerator timeComplete()
	{
		yield return new WaitForSeconds(1f);
		isGameStarted=true;

		counterFlag.gameObject.transform.parent.gameObject.SetActive(false);

		// Rivals get startRace one second after isGameStarted is set.
		Invoke("enableBoats",1f);

	}

	void enableBoats()
	{
		for(int i=0; i<totalBoats; i++)
		{
			boats[i].GetComponent<BoatRaceController>().startRace();
		}
	}
	
}
