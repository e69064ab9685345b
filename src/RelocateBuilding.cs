using UnityEngine;

public class RelocateBuilding : MonoBehaviour {

	//When we collide with the building
	void OnTriggerEnter(Collider Col)
	{
		if(Col.tag == "Building")
		{
			//We store its position
			Vector3 _actualPos = Col.gameObject.transform.position;
			//We change the x
			_actualPos.x = Col.gameObject.GetComponent<MoveBuildings>().NextBuilding.transform.position.x + 15;
			//And assign it to the new position
			Col.gameObject.transform.position = _actualPos;
		}
	}
}
