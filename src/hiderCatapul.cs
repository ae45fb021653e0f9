/*
 * Checks the hero's distance once a second, starting half a second after Start. Within 35 units it
 * enables catapulS and removes this script.
 */
using UnityEngine;

[System.Serializable]
public class hiderCatapul : MonoBehaviour {

	public GameObject hero;
	public float dist;
	public GameObject controller;

	public virtual void  Start (){

		controller = GameObject.Find ("controller");
		hero = GameObject.Find ("hero");

		InvokeRepeating ("rare",0.5f, 1);

	}

	public virtual void  rare (){

		dist = Vector3.Distance(hero.transform.position, transform.position);
		if (dist < 35){
			((catapulS)this.gameObject.GetComponent(typeof(catapulS))).enabled = true;
			Destroy(this); 
		}


		// This check still runs in the same call after Destroy(this), because Destroy takes effect
		// later.
		if (controller.GetComponent<controllerS>().winOrlose != 0) Destroy(this.gameObject);


	}

}
