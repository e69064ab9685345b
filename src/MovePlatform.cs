using UnityEngine;

public class MovePlatform : MonoBehaviour {

	public GameObject NextPlatform;

	// Update is called once per frame
	void Update () 
	{
		// Moves fifteen units per second, independent of frame rate.
		transform.Translate(Vector3.left*Time.deltaTime*15);
	}
}
