using UnityEngine;

[System.Serializable]
public class catapulS : MonoBehaviour {

	public GameObject catapulBall;
	public GameObject hero;
	public float throwIntervl = 2;
	public float ballSpd = 20;

	/// <summary>
	/// Starts only once hiderCatapul has enabled this script, then throws at a steady rate.
	/// </summary>
	public virtual void  Start (){

		hero = GameObject.Find ("hero");
		InvokeRepeating ("throwBall", 0, throwIntervl);

	}

	public virtual void  throwBall (){

		Vector3 from = transform.position + Vector3.up;
		GameObject ball = (GameObject)Instantiate(catapulBall, from, transform.rotation);
		// The ball flies straight at the hero's chest; one that misses is removed after 4 seconds.
		ball.GetComponent<Rigidbody>().velocity = (hero.transform.position + Vector3.up - from).normalized * ballSpd;
		Destroy(ball, 4);

	}

}
