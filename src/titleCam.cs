/*
 * Flies the title camera through its waypoints. Each physics step it moves forward at speed, turns
 * toward the current waypoint, and moves to the next one within 1 unit.
 */
using System;
using UnityEngine;

[System.Serializable]
public class titleCam : MonoBehaviour {

	public Transform  myTra;
	public Transform [] waypoints;
	public int currentWaypoint;

	public int speed = 20;
	public float  inputSteer;
	public float  inputTorque = 1;
	public float  EngineRPM;
	public float  EngineTorque;

	public int drag = 200;

	public Quaternion  targetRot;

	public GameObject hero;
	public int  dist;
	public GameObject controller;

	public bool playing;

	public int time2end;
	public int time2next;

	public virtual void  Awake (){

		controller = GameObject.Find ("controller");
		playing = false;

		hero = GameObject.Find ("hero");
		
		myTra = transform;

	}

	public virtual void   FixedUpdate (){

		// Velocity is reset each step along the current facing, so the path bends only through the
		// rotation below.
		GetComponent<Rigidbody>().velocity = myTra.forward * speed;

		// The waypoint is moved to the camera's height and into local space, so x is sideways and
		// z is ahead.
		Vector3  target = myTra.InverseTransformPoint(
			new Vector3(waypoints[currentWaypoint].position.x,
			            myTra.position.y, 
			            waypoints[currentWaypoint].position.z));

		inputSteer = target.x / target.magnitude;

		if (Mathf.Abs(inputSteer) < 1) inputTorque = target.z / target.magnitude - Mathf.Abs(inputSteer);
		else  inputTorque = 0;


		targetRot = Quaternion.LookRotation(waypoints[currentWaypoint].transform.position - myTra.position);
		// With a 0.02 s step, each step turns the camera about 2% of the remaining angle toward
		// the waypoint.
		myTra.rotation = Quaternion.Slerp(myTra.rotation, targetRot, Time.deltaTime * 1);




		// Measured before this step's move, at the camera's own height.
		if (target.magnitude < 1){
			currentWaypoint++;
		}


		// Past the last waypoint, loads "scene1"; the script is disabled at once, as Destroy waits for
		// the end of the frame, so no later FixedUpdate indexes outside the array.
		if(currentWaypoint == waypoints.Length){ 

			enabled = false;
			Destroy(this); 
			Application.LoadLevel("scene1");

		}

	}

}
