using UnityEngine;

public class MandiBehavior : MonoBehaviour {

	public float TimeToShowCanvas;
	// Use this for initialization
	void Start () {
		// Set once at start, so the canvas appears three seconds after the Mandi spawns.
		TimeToShowCanvas = Time.timeSinceLevelLoad + 3f;
	}
	
	// Update is called once per frame
	void Update () {
		//If the time has elapsed, we show the canvas...
		if(Time.timeSinceLevelLoad > TimeToShowCanvas)
		{
			// Runs every frame after the deadline; it re-enables the canvas but EndGame.Start only
			// runs once.
			GameObject.FindGameObjectWithTag("Butcher").GetComponent<GameStatus>().Canv.SetActive(true);
			GameObject.FindGameObjectWithTag("Butcher").GetComponent<GameStatus>().Canv.GetComponent<EndGame>().enabled = true;
		}
	}
}
