/*
 * Shows the integer stored under catPlay in this object's GUIText, once, at Start.
 */
using UnityEngine;

[System.Serializable]
public class pointsHigh : MonoBehaviour {

	public int points;

	public string txt2no;

	public virtual void  Start (){
	

		points = PlayerPrefs.GetInt("catPlay");
		txt2no = points.ToString();
		GetComponent<GUIText>().text = txt2no;
	
	}

}
