using UnityEngine;

public class MoveBuildings : MonoBehaviour {

	public GameObject NextBuilding;
	// Update is called once per frame
	void Update () {
		// Moves one unit per second, slower than the platforms, for a parallax effect.
		transform.Translate(Vector3.left*Time.deltaTime*1);
	}
}
