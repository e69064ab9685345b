using UnityEngine;

public class JumpSheep : MonoBehaviour {

	public bool CanJump = false;
	public AudioSource JumpSFX;

	// Update is called once per frame
	void Update () 
	{
		//When we press up, the sheep jumps
		if(Input.GetKeyDown(KeyCode.UpArrow) && CanJump == true)
		{
			JumpSFX.Play ();
			// Impulse size is tuned against the Rigidbody's mass and gravity.
			gameObject.GetComponent<Rigidbody>().AddForce(Vector3.up*1600);
			// Stays false until the next contact with a Ground object, so there is no double jump.
			CanJump = false;
		}
	}

	//When it hits the ground, it can jump again
	void OnCollisionEnter(Collision Col)
	{
		if(Col.gameObject.tag == "Ground")
		{
			CanJump = true;
		}
	}
}
