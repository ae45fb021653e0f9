using UnityEngine;

[System.Serializable]
public class arrowFly : MonoBehaviour {

	public bool canThrow = true;
	// An arrow tagged arrowH, which enemyA dies from.
	public GameObject arrow;
	public float arrowSpd = 15;

	/// <summary>
	/// A click on the arrow tool's icon shoots three arrows ahead while armed; guiS.a re-arms it.
	/// </summary>
	public virtual void  OnMouseDown (){

		if (canThrow){
			canThrow = false;
			Transform heroT = GameObject.Find ("hero").transform;
			for (int i = -1; i <= 1; i++){
				GameObject a = (GameObject)Instantiate(arrow, heroT.position + heroT.right * i + Vector3.up, heroT.rotation);
				a.GetComponent<Rigidbody>().velocity = heroT.forward * arrowSpd;
				Destroy(a, 3);
			}
			GameObject.Find ("GUI1").SendMessage ("a");
		}

	}

}
