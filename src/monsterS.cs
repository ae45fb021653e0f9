/*
 * Runs a boss whose booleans mark it as standing, walking or busy with one of five actions. Once
 * the hero has come within 10 units, a standing monster outside ball mode keeps rerolling a
 * number, and that number starts an action and its animation. The matching End methods bring it
 * back to standing. In scene 3 with balling set, it spawns balls at a fixed interval instead.
 * Sword hits drain the health bar through blink. An empty bar plays a death sequence that frees
 * the door and destroys the monster.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class monsterS : MonoBehaviour {

	private GameObject interScene;
	private int scene;

	private Transform  myT;

	public GameObject monsterMesh;
	public Color c1;
	public Color c2;
	public Color c3;
	public GameObject meshh;
	public float  spd;
	public GameObject healthIn;
	private Animation  myAni;
	private GameObject hero;
	public GameObject monsterFireMouthLight;
	public GameObject partSys;

	public GameObject leggingPart;
	private GameObject ll;
	public GameObject legLight;

	public GameObject clapPartA;
	public GameObject clapPartB;

	public GameObject clapL;
	public GameObject clapR;

	private GameObject clapPoint;

	public GameObject walkSnd;
	public GameObject leggingSnd;
	public GameObject clappingSnd;
	public GameObject firingSnd;
	public GameObject roaringSnd;
	public GameObject monEnterSnd;

	public GameObject blood;
	public GameObject tailColli;

	public float  dist;

	/// <summary>
	/// Holds the last roll, a whole number from 0 to 8 stored as a float. 0 starts nothing, and
	/// every End method resets it to 0.
	/// </summary>
	public float rdm;
	/// <summary>
	/// Reroll timer that grows 7 per second and rerolls once past 3, so it rerolls about every 0.43
	/// s.
	/// </summary>
	public float  rdmIncr;

	public bool standing;
	public bool walking;
	public bool legging;
	public bool roaring;
	public bool clapping;
	public bool firing;
	public bool tailing;

	public float  duration;

	public GameObject door;

	/// <summary>
	/// While this is true, the monster makes no random choices, and in scene 3 it spawns balls.
	/// </summary>
	public bool balling = true;

	public GameObject balls;
	/// <summary>
	/// Grows 5 per second and resets on reaching 4, so one ball spawns every 0.8 s.
	/// </summary>
	public float ballIntervl;
	/// <summary>
	/// Latched true the first time the hero comes within 10 units; nothing in this class clears it.
	/// </summary>
	public bool ready;
	/// <summary>
	/// Stays true for 2 s after a counted sword hit, so hits in that window only spawn blood.
	/// </summary>
	public bool gapForPain;

	public virtual void  Start (){

		interScene = GameObject.Find("interScene");
		scene = ((interSceneS)interScene.GetComponent(typeof(interSceneS))).scene;



		// This line only ever sets balling, so outside scene 3 it keeps its inspector value.
		if (scene == 3) balling = true;

		meshh.GetComponent<Renderer>().material.color = c1;

		myT = transform;

		spd = 4;

		hero = GameObject.Find ("hero");

		myAni = GetComponent<Animation>();
		myAni.Play("legging");

		ll = GameObject.Find ("LL"); 

		legLight = GameObject.Find ("leggingLight");

		clapL = GameObject.Find ("monsHandL"); 
		clapR = GameObject.Find ("monsHandR"); 

		monsterFireMouthLight = GameObject.Find("monsterFireMouthLight");
		// The mouth light starts off; firingF turns it on and firingEndBetween turns it off.
		monsterFireMouthLight.SetActive(false);

		monsterMesh = GameObject.Find ("monsterMesh");

		standing = true;
		myAni.Play("stand");

		door = GameObject.Find ("door");

		clapPoint = GameObject.Find("clapPoint");

		tailColli = GameObject.Find("tailColli");


	}

	public virtual void  Update (){

		
		dist = Vector3.Distance(hero.transform.position, transform.position); 

		if ( dist < 10){

			if (!ready) ready = true;
		}

	
		if (standing && !balling && ready){

			rdmIncr += 7 * Time.deltaTime;

			if (rdmIncr > 3){

				rdmIncr = 0;

				// The integer overload returns 0 to 8. Rolls 1 to 4 pick an attack, rolls 5 to 8
				// depend on distance, and 0 does nothing.
				rdm = Random.Range(0,9);
				
		
			}


			if (rdm == 1){
				standing = false;
				legging = true;
				myAni.Play("legging");

			}

			if (rdm == 2){
				standing = false;
				roaring = true;
				myAni.Play("roar");
			}

			if (rdm == 3){
				standing = false;
				clapping = true;
				myAni.Play("clapping");
			}

			if (rdm == 4){
				standing = false;
				firing = true;
				myAni.Play("firing");
				
			}

			// Example: at distance 1.5 with a roll of 7, the monster faces the hero and starts
			// legging. Between 2 and 6 units it only turns, and it repeats that every frame until
			// the next reroll.
			if (rdm > 4){

				if (dist <= 6)transform.LookAt(hero.transform.position);

				if (dist > 6){
					standing = false;
					walking = true;
					myAni.Play("walk");
				}

				if (dist < 2){
				if (rdm == 5 || rdm == 6){
					standing = false;
					tailing = true;
					myAni.Play("tailing");
						}
				
				if (rdm == 7 || rdm == 8){
						standing = false;
						legging = true;
						myAni.Play("legging");
						}
				}
			}


			
					
		}

		// Stops within 2 units and clears the roll and timer, so standing does not resume with the
		// same roll.
		if (walking){

			transform.LookAt(hero.transform.position);
			transform.Translate(Vector3.forward * Time.deltaTime * spd);

			if (dist <= 2){
				walking = false;
				standing = true;
				myAni.Play("stand");
				rdmIncr = 0;
				rdm = 0;
			}

		}

		if(scene == 3 && balling){



		if(ballIntervl <10){

			ballIntervl += 5 * Time.deltaTime;
			if(ballIntervl >= 4){
				// Spawns the ball at a random x within 1.7 units of the monster, 0.2 units higher,
				// and 1 unit lower on world z.
				float rd = Random.Range(myT.position.x -1.7f, myT.position.x +1.7f);
				Instantiate(balls, new Vector3(rd,myT.position.y+0.2f,myT.position.z - 1), transform.rotation);

				ballIntervl = 0;
			}

		
		}

		}
		

	}

	public virtual void  LateUpdate (){

	}



	public virtual void   roaringF (){

		Instantiate(roaringSnd, ll.transform.position, transform.rotation);

	}
	public virtual void  firingF (){

		// An emission rate of 70 shows the fire, and firingEndBetween sets it back to 0.
		partSys.GetComponent<ParticleSystem>().emissionRate = 70;
		monsterFireMouthLight.SetActive(true);
		Instantiate(firingSnd, ll.transform.position, transform.rotation);
	}

	public virtual void  clappingF (){

		GameObject partA = (GameObject)Instantiate(clapPartA, clapL.transform.position, clapL.transform.rotation);
		// Parenting keeps each clap effect on its hand while the hand animates.
		partA.transform.parent = clapL.transform;

		GameObject partB = (GameObject)Instantiate(clapPartA, clapR.transform.position, clapR.transform.rotation);
		partB.transform.parent = clapR.transform;


		transform.LookAt(hero.transform.position);
	}

	public virtual void  tailingF (){

		// tailingBetween turns this collider on and this method turns it off, so the tail hits
		// only between those two calls.
		tailColli.GetComponent<SphereCollider>().enabled = false;
	}

	public virtual void  firingEndBetween (){
		partSys.GetComponent<ParticleSystem>().emissionRate = 0;
		monsterFireMouthLight.SetActive(false);
	}

	public IEnumerator leggingBetween (){
	
		// The effect and the sound object are each destroyed 2 s after they spawn.
		GameObject legW = (GameObject)Instantiate(leggingPart, ll.transform.position, transform.rotation);
		Destroy(legW,2);

		GameObject monsterSnd = (GameObject)(Instantiate(leggingSnd, ll.transform.position, transform.rotation));
		Destroy(monsterSnd,2);

		legLight.GetComponent<Light>().enabled = true;
		// The leg light stays on for 0.5 s before it is turned off.
		yield return new WaitForSeconds (0.5f);
		legLight.GetComponent<Light>().enabled = false;
	}

	public virtual void  clappingBetween (){
		
		GameObject partB = (GameObject)Instantiate(clapPartB, clapPoint.transform.position, transform.rotation);
		// Launched along the monster's facing at 5 units per second, which needs a Rigidbody on
		// the clapPartB prefab.
		partB.GetComponent<Rigidbody>().velocity = transform.forward * 5;
		
	}

	public virtual void  clappingBetweenSnd (){

		Instantiate(clappingSnd, ll.transform.position, transform.rotation);

	}

	public virtual void  tailingBetween (){
		tailColli.GetComponent<SphereCollider>().enabled = true;
	}

	/// <summary>
	/// Each End method returns the monster to standing and zeroes the roll and timer, so the next
	/// action waits for a fresh roll.
	/// </summary>
	public virtual void  leggingEnd (){
		standing = true;
		legging = false;
		myAni.Play("stand");
		rdmIncr = 0;
		rdm = 0;
	}

	public virtual void  roarEnd (){
		standing = true;
		roaring = false;
		myAni.Play("stand");
		rdmIncr = 0;
		rdm = 0;
	}

	public virtual void  firingEnd (){
		standing = true;
		firing = false;
		myAni.Play("stand");
		rdmIncr = 0;
		rdm = 0;
	}

	public virtual void  clappingEnd (){
		standing = true;
		clapping = false;
		myAni.Play("stand");
		rdmIncr = 0;
		rdm = 0;
	}

	public virtual void  tailingEnd (){
		standing = true;
		tailing = false;
		myAni.Play("stand");
		rdmIncr = 0;
		rdm = 0;
	}

	/// <summary>
	/// A hit counts only from the object named swordHero while the hero is neither standing nor
	/// walking. Every such hit spawns blood, but blink starts at most once per 2 s.
	/// </summary>
	public IEnumerator OnTriggerEnter ( Collider other  )   {

		if(other.gameObject.name == "swordHero" && !((heroS)hero.GetComponent(typeof(heroS))).standing && !((heroS)hero.GetComponent(typeof(heroS))).walking){

			Instantiate(blood, other.transform.position, transform.rotation);
			if(!gapForPain){			
				StartCoroutine ( blink () );
				gapForPain = true;
				yield return new WaitForSeconds (2);
				gapForPain = false;
			}
		}
	}


		 
	/// <summary>
	/// Flashes between c2 and c1 for 0.5 s, then takes 0.1 off the health bar's x scale. A bar that
	/// starts at scale 1 empties after 10 counted hits.
	/// </summary>
	public IEnumerator blink (){

		meshh.GetComponent<Renderer>().material.color = c2;
		yield return new WaitForSeconds (0.1f);
		meshh.GetComponent<Renderer>().material.color = c1;
		yield return new WaitForSeconds (0.2f);
		meshh.GetComponent<Renderer>().material.color = c2;
		yield return new WaitForSeconds (0.2f);
		meshh.GetComponent<Renderer>().material.color = c1;

	
		Vector3 scale = healthIn.transform.localScale;
		scale.x  -=  0.1f;
		healthIn.transform.localScale = scale;

		// At zero, the bar is clamped, the monster is tinted c3 and roars. After 0.8 s the effect
		// spawns and the mesh hides. After 2.5 s more, the door becomes physics-driven, and 1 s
		// later fallSnd is sent and the monster is destroyed.
		if (healthIn.transform.localScale.x <= 0){
			scale = healthIn.transform.localScale;
			scale.x  = 0;
			healthIn.transform.localScale = scale;
			meshh.GetComponent<Renderer>().material.color = c3;
			standing = false;
			roaring = true;
			myAni.Play("roar");
			yield return new WaitForSeconds (0.8f);

			Instantiate(leggingPart, transform.position, transform.rotation);
			monsterMesh.GetComponent<SkinnedMeshRenderer>().enabled = false;
			yield return new WaitForSeconds (2.5f);
			door.GetComponent<Rigidbody>().isKinematic = false;
			yield return new WaitForSeconds (1);
			door.SendMessage("fallSnd");
			Destroy(this.gameObject);

		}

	}

	public virtual void  Main (){
	
		// Sets playback speed per clip; for example, stand plays at 0.15 of normal speed.
		GetComponent<Animation>()["stand"].speed = 0.15f;
		GetComponent<Animation>()["walk"].speed = 1.5f;
		GetComponent<Animation>()["legging"].speed = 0.7f;
		GetComponent<Animation>()["roar"].speed = 0.4f;
		GetComponent<Animation>()["firing"].speed = 0.3f;
		GetComponent<Animation>()["clapping"].speed = 0.7f;
		GetComponent<Animation>()["tailing"].speed = 1;
	
	}

}
