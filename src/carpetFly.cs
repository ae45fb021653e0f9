using UnityEngine;

[System.Serializable]
public class carpetFly : MonoBehaviour {

	public bool canThrow = true;
	// The cape; enemyA holds an enemy that touches cloth(Clone) and removes it a second later.
	public GameObject cloth;
	public float clothSpd = 8;

	/// <summary>
	/// A click on the cape tool's icon throws the cape ahead while armed; guiS.c re-arms it.
	/// </summary>
	public virtual void  OnMouseDown (){

		if (canThrow){
			canThrow = false;
			Transform heroT = GameObject.Find ("hero").transform;
			GameObject c = (GameObject)Instantiate(cloth, heroT.position + Vector3.up, heroT.rotation);
			c.GetComponent<Rigidbody>().velocity = heroT.forward * clothSpd;
			Destroy(c, 3);
			GameObject.Find ("GUI1").SendMessage ("c");
		}

	}

}
