/*
 * Each frame, keeps this object 50 units ahead of the hero on z, leaving x and y unchanged.
 */
using UnityEngine;

[System.Serializable]
public class hillS : MonoBehaviour {

	public GameObject hero;
	public Transform  myT;
	public Transform  heroT;

	public virtual void  Start (){

		hero = GameObject.Find ("hero");
		myT = transform;
		heroT = hero.transform;

	}

	public virtual void  Update (){

		if(hero != null){
			Vector3 pos = myT.position;
			pos.z = heroT.position.z + 50;
			myT.position = pos;
		}

	}

}
