using UnityEngine;

public class ShootKnife : MonoBehaviour {

	public float TimeToShoot;
	public GameObject OriginalKnife;
	public GameObject ShootFrom;
	// Use this for initialization
	void Start () {
		//We generate a new time to shoot at random time between the first 1 and 3 sec.
		TimeToShoot = Time.timeSinceLevelLoad + Random.Range(1f,3f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		//If we are to shoot
		if(Time.timeSinceLevelLoad > TimeToShoot)
		{
			// Tag lookup every throw; a ThrowSFX object must exist.
			GameObject.FindGameObjectWithTag("ThrowSFX").GetComponent<AudioSource>().Play();
			//We set a new time to shoot...
			TimeToShoot = Time.timeSinceLevelLoad + Random.Range(1f,3f);
			//We store a variable to store the instance
			GameObject Knife;
			//We instance it from the original knife in the position and the given rotation of the ShootFrom object
			Knife = Instantiate(OriginalKnife,ShootFrom.transform.position, ShootFrom.transform.rotation) as GameObject;
			//We add a parabolic force to the knife
			Knife.GetComponent<Rigidbody>().AddForce(Vector3.up*Random.Range(300f,1400f) + Vector3.right*2000);
			//And we destroy it after 3 secs
			Destroy(Knife,3);

		}
	}
}
