using UnityEngine;

[System.Serializable]
public class ballFly : MonoBehaviour {

	public bool canThrow = true;
	// Holds the two fireballs ballR and ballL, one each side of the hero.
	public GameObject fireBalls;
	public float ballSpd = 10;

	/// <summary>
	/// A click on the fire tool's icon throws while armed; guiS.b re-arms it after its wait.
	/// </summary>
	public virtual void  OnMouseDown (){

		if (canThrow){
			canThrow = false;
			Transform heroT = GameObject.Find ("hero").transform;
			GameObject balls = (GameObject)Instantiate(fireBalls, heroT.position, heroT.rotation);
			balls.GetComponent<Rigidbody>().velocity = heroT.forward * ballSpd;
			Destroy(balls, 3);
			GameObject.Find ("GUI1").SendMessage ("b");
		}

	}

}
