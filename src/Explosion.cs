using UnityEngine;

public class Explosion : MonoBehaviour {


	public GameObject Boom;
	public GameObject Mandi;
	// Use this for initialization
	void Start () {
		// The explosion lasts one second, then OnDestroy spawns the Mandi.
		Destroy(gameObject,1);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Grows about 7.5% per frame, so the growth depends on frame rate.
		Boom.transform.localScale *= 1.075f;
		transform.Translate(Vector3.up*0.1f);
	}


	//When it is destroyed, it will generate us the Mandi at the same position
	void OnDestroy()
	{
		Instantiate(Mandi,transform.position,Quaternion.identity);
	}
}
