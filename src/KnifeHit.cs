using UnityEngine;

public class KnifeHit : MonoBehaviour {

	public GameObject Boom;
	//When the knife hits something
	void OnCollisionEnter(Collision Col)
	{
		//If it hits the ground we destroy the knife
		if(Col.gameObject.tag == "Ground")
		{
			// Stops the throw sound when a knife lands, so it does not keep playing.
			GameObject.FindGameObjectWithTag("ThrowSFX").GetComponent<AudioSource>().Stop();
			Destroy(gameObject);
		}
		//If it hits the sheep, well, we are over...
		else if(Col.gameObject.tag == "Sheep")
		{
			GameObject.FindGameObjectWithTag("ExplosionSFX").GetComponent<AudioSource>().Play();
			GameObject.FindGameObjectWithTag("SheepRunSFX").GetComponent<AudioSource>().Stop ();//Stop the sheep from running to prevent looping of sfx...
			GameObject.FindGameObjectWithTag("ButcherRunningSFX").GetComponent<AudioSource>().Stop (); //Stop the butcher from running, to prevent looping of sfx...

			//We make an instance of the explosion in the position where they collide
			Instantiate(Boom,Col.contacts[0].point,Quaternion.identity);
			//We disable the shooting script so the butcher doesn't shoot more knives
			GameObject.FindGameObjectWithTag("Butcher").GetComponent<ShootKnife>().enabled = false;
			// The time survived, which EndGame shows.
			GameObject.FindGameObjectWithTag("Butcher").GetComponent<GameStatus>().TimeSurvived = Time.timeSinceLevelLoad;
			//And we loop for searching the buildings and the platforms, to deactivate their movement
			GameObject[] Platforms = GameObject.FindGameObjectsWithTag("Ground");
			foreach(GameObject _platform in Platforms)
			{
				// Every Ground object must have a MovePlatform, or GetComponent returns null and
				// this throws.
				_platform.GetComponent<MovePlatform>().enabled = false;
			}
			GameObject[] Buildings = GameObject.FindGameObjectsWithTag("Building");
			foreach(GameObject Building in Buildings)
			{
				// Every Building object needs a MoveBuildings for the same reason.
				Building.GetComponent<MoveBuildings>().enabled = false;
			}
			//And finally we destroy the sheep, to deactivate the looping in the update...
			Destroy(Col.gameObject);
			GameObject.FindGameObjectWithTag("ThrowSFX").GetComponent<AudioSource>().Stop();
		}
	}
}
