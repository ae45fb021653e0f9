/*
 * On Awake, loads the stored pointsStored integer into points as a float.
 */
using UnityEngine;

[System.Serializable]
public class interSceneS : MonoBehaviour {

	public float  points;
	public int scene;

	public virtual void  Awake (){

		points =  PlayerPrefs.GetInt("pointsStored");


	}
}
