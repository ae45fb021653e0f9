/*
 * Shows a point count each frame in a GUIText sized to the screen, and enables the winCode text
 * once points reach 1500.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class pointsS : MonoBehaviour {

	public int points;

	public string txt2no;

	public GameObject controller;
	public GameObject interScene;

	public GameObject code;
	public GUIText pText;

	public float aa;

	public virtual IEnumerator  Start (){
		
		code = GameObject.Find("winCode");
		interScene = GameObject.Find ("interScene");

		yield return new WaitForSeconds (0.1f);

		points =  (int)((interSceneS)interScene.GetComponent(typeof(interSceneS))).points;



	}

	public virtual void  Update (){

		// This is integer division: a screen 1020 pixels wide gives font size 60 for both texts.
		gameObject.GetComponent<GUIText>().fontSize = pText.fontSize = Screen.width/17;


		txt2no = points.ToString();

		GetComponent<GUIText>().text = txt2no;

		if (points >= 1500)((GUIText)code.GetComponent(typeof(GUIText))).enabled = true;
	
	}

}
