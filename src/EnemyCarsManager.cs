/*
 * Releases child cars in batches: each coroutine run activates up to numberOfCarsToEnable more
 * children, gives each a random hoMove speed from the next ranges row and starts it. It then waits
 * delayBetweenSets seconds and repeats while cars remain.
 */
using UnityEngine;
using System.Collections;

public class EnemyCarsManager : MonoBehaviour {

	public float delayBetweenSets = 5f;
	public int numberOfCarsToEnable = 2;
	private GameObject[] cars;
	private int currentIndex; 
	private int[,] ranges ;
	private int rangeIndex;
	// Use this for initialization
	void Start () {
		cars = new GameObject[transform.childCount];
		for(int i=0;i<transform.childCount;i++){
			cars[i]= transform.GetChild(i).gameObject;
		}
		ranges = new int[,] { {25,35},{26,36},{27,37},{38,38},{29,39},{30,40},{30,35} };
		 
		StartCoroutine("enableCars");
	}
	
	IEnumerator enableCars(){
		int n= 0;
		while(currentIndex<cars.Length&&n<numberOfCarsToEnable){
			cars[currentIndex].SetActive(true);
			// Integer Random.Range excludes the maximum, so row {25,35} gives speeds 25 to 34.
			cars[currentIndex].GetComponent<hoMove> ().speed = Random.Range(ranges[rangeIndex,0],ranges[rangeIndex,1]);
			cars[currentIndex].GetComponent<hoMove> ().StartMove ();
 			currentIndex++;	
			n++;
		}
		rangeIndex++;
		yield return new WaitForSeconds(delayBetweenSets);
		if(currentIndex<cars.Length)
		StartCoroutine("enableCars");
	}
	
	
}
