/*
 * Each frame, turns this object to face the object named Main Camera, which is found once at
 * Start.
 */
using UnityEngine;

[System.Serializable]
public class lookAt : MonoBehaviour {

	public GameObject tar;
	public Transform  myT;
	public Transform  tarT;

	public virtual void  Start (){

		tar = GameObject.Find ("Main Camera");
		myT = transform;
		tarT = tar.transform;
	
	}

	public virtual void  Update (){

	myT.LookAt(tarT.position);

	}

}
