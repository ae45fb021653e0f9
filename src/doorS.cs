/*
 * Spawns a copy of snd at this object's position and rotation when fallSnd runs.
 */
using UnityEngine;

[System.Serializable]
public class doorS : MonoBehaviour {

public GameObject snd;

void fallSnd(){

Instantiate (snd, transform.position, transform.rotation);

}

}
