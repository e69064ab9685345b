using UnityEngine;

public class GameStatus : MonoBehaviour {

	/// <summary>
	/// Written when a knife hits the sheep, shown by EndGame.
	/// </summary>
	public float TimeSurvived = 0;
	/// <summary>
	/// End screen, shown by MandiBehavior three seconds after the Mandi appears.
	/// </summary>
	public GameObject Canv;
}
