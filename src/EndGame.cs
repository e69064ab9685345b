using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EndGame : MonoBehaviour {

	public float TimeSurvived;
	// Use this for initialization
	void Start () 
	{
		
		// Takes the survival time that KnifeHit recorded on the butcher's GameStatus; the timer runs from
		// level load, so it counts from the current restart.
		TimeSurvived = GameObject.FindGameObjectWithTag("Butcher").GetComponent<GameStatus>().TimeSurvived;
		Text[] array = FindObjectsOfType(typeof(Text)) as Text[];
		foreach(Text text in array)
		{
			if(text.gameObject.name == "txtSurvive")
			{
				// Minutes then seconds, e.g. 125.4 seconds gives 2:05.
				text.text += string.Format ("{0:0}:{1:00}", Mathf.Floor(TimeSurvived / 60), Mathf.Floor(TimeSurvived % 60));
			}
		}
	}

	// Update is called once per frame
	void Update () 
	{
		//If we hit enter, we restart the game
		if(Input.GetKeyDown(KeyCode.Return))
		{
			SceneManager.LoadScene(0);
		}
		//If we hit escape we exit the game
		else if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
