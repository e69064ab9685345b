using UnityEngine;

public class RelocatePlatform : MonoBehaviour {

	//When we collide with the platform
	void OnTriggerEnter(Collider Col)
	{
		if(Col.tag == "Ground")
		{
			//We store its position
			Vector3 _actualPos = Col.gameObject.transform.position;
			//We change the x
			_actualPos.x = Col.gameObject.GetComponent<MovePlatform>().NextPlatform.transform.position.x + 10;
			//And assign it to the new position
			Col.gameObject.transform.position = _actualPos;
		}
	}
}
