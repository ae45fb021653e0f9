using UnityEngine;

[System.Serializable]
public class catapulS : MonoBehaviour {

	public GameObject catapulBall;
	public GameObject hero;
	public float throwIntervl = 10;
	public float ballSpd = 20;

	/// <summary>
	/// Starts only once hiderCatapul has enabled this script, then throws at a steady rate: one
	/// ball every 10 s at 20 units/s. A hit knocks the hero about 5 units back and costs him 1 s of
	/// pain, and he runs 20 units in the 10 s between balls, so a hero who keeps running gets past.
	/// </summary>
	public virtual void  Start (){

		hero = GameObject.Find ("hero");
		InvokeRepeating ("throwBall", 0, throwIntervl);

	}

	public virtual void  throwBall (){

		// Throws only while the hero is within its reach, the distance hiderCatapul wakes it at.
		if (Vector3.Distance(hero.transform.position, transform.position) >= 35) return;
		Vector3 from = transform.position + Vector3.up;
		GameObject ball = (GameObject)Instantiate(catapulBall, from, transform.rotation);
		// The ball flies straight at the hero's chest; one that misses is removed after 4 seconds.
		ball.GetComponent<Rigidbody>().velocity = (hero.transform.position + Vector3.up - from).normalized * ballSpd;
		Destroy(ball, 4);

	}

}
