/*
 * Drives the player character through two control modes and a chariot sub-mode. In lane mode,
 * FixedUpdate moves the character forward at spd. Update reads arrow keys, and androidFun reads
 * swipes, to sidestep or attack. A short forward raycast halts the run at an enemy, and rayFreqnt
 * then polls once a second until the way is clear. OnTriggerEnter routes contacts to damage
 * (painingFun, charCont), chariot mounting, pickups, the end of the line and the switch to villian
 * mode, where the character stands, turns by torque and moves on input. Shared state is a set of
 * boolean action flags plus health, which is mirrored in guiS.healthH. Methods such as
 * crossingFun, painEnd and fallEnd, which set standing back or finish a fall, are not called
 * inside this class.
 */
using System.Collections;

[System.Serializable]
public class heroS : UnityEngine.MonoBehaviour
{
	public virtual IEnumerator Start ()
	{
		swordParticles = UnityEngine.GameObject.Find("swordHero");
		// The sword collider starts off, so it registers hits only while parti has it enabled.
		swordParticles.GetComponent<UnityEngine.BoxCollider>().enabled = false;
		spd = 2;
		myT = GetComponent<UnityEngine.Transform>();
		myRigid = GetComponent<UnityEngine.Rigidbody>();
		myAni = GetComponent<UnityEngine.Animation>();
		interScene = UnityEngine.GameObject.Find("interScene");
		// The scene index read here later decides whether restricted and adcolony are looked up,
		// whether endLine waits 8 s, and which armor an unlocked trigger grants.
		scene = ((interSceneS)(interScene.GetComponent(typeof(interSceneS)))).scene;
		guiAll = UnityEngine.GameObject.Find("GUI1");
		controller = UnityEngine.GameObject.Find("controller");
		// When android is true, Update runs androidFun in addition to the keyboard checks in the
		// same frame.
		android = ((controllerS)(controller.GetComponent(typeof(controllerS)))).android;
		rayPos = UnityEngine.GameObject.Find("rayPos");
		// With knowE true, the first enemy contact in Update may start the rayFreqnt polling, and
		// it does so just once.
		knowE = true;
		if (scene >= 2)
		{
			// The restricted object is looked up only when scene is 2 or more, and it stays hidden
			// until the villianPlace trigger turns it on.
			restricted = UnityEngine.GameObject.Find("restricted");
			restricted.SetActive(false);
		}
		walking = true;
		myAni.Play("run");
		canWalk = true;
		cam = UnityEngine.GameObject.Find("Main Camera");
		// Health and maxH are read only after this 0.1 s wait, so until then both keep their
		// default value of 0.
		yield return new UnityEngine.WaitForSeconds(0.1f);
		health = (int)((guiS)(guiAll.GetComponent(typeof(guiS)))).healthH;
		// maxH is the cap that the health pickup in OnTriggerEnter clamps healthH to.
		maxH = ((guiS)(guiAll.GetComponent(typeof(guiS)))).ww;
		if (scene > 0)
			adcolony = UnityEngine.GameObject.Find("BtnLaunchV4VC");
	}

	/// <summary>
	/// While walking, this moves the rigidbody along its facing once per physics step. Lane mode
	/// uses spd, which Start sets to 2, so with deltaTime 0.02 each step is 0.04 units. Villian
	/// mode uses a fixed 3 units per second and moves only while canWalk is true.
	/// </summary>
	public virtual void  FixedUpdate ()
	{
		
		if (walking == true)
		{
			
			// In villian mode, canWalk is cleared by the raycast in Update when a monster or
			// villian tagged collider is within 0.5 units ahead.
			if (villian == true && canWalk == true)
				myRigid.MovePosition(myT.position + myT.forward * 3 * UnityEngine.Time.deltaTime);
			
			if (!(villian))
				myRigid.MovePosition(myT.position + myT.forward * spd * UnityEngine.Time.deltaTime);
			
		}
	}

	public virtual void  Update ()
	{
		if (android == true)
			androidFun();
		// Lane-mode input applies only when the character is neither in villian mode nor on a
		// chariot.
		if (!villian && !(onCharoit))
		{
			// Attacks are accepted only from standing. Each one sets standing to false, so later
			// presses are ignored until an end method such as crossingFun sets it back.
			if (standing == true)
			{
				// The right arrow turns the character to yaw 90 and plays one of two clips.
				// Random.Range(1, 3) with ints gives 1 or 2, because the upper bound is excluded,
				// so each clip has a 50% chance.
				if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.RightArrow))
				{
					myT.localEulerAngles = new UnityEngine.Vector3(myT.localEulerAngles.x, 90, myT.localEulerAngles.z);
					atkSnd();
					if (UnityEngine.Random.Range(1, 3) == 1)
					{
						myAni.Play("hitCross");
						crossing = true;
						standing = false;
						StartCoroutine(parti());
					}
					else
					{
						myAni.Play("hitLeft");
						lefting = true;
						standing = false;
						StartCoroutine(parti());
					}
				}
				
				if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.LeftArrow))
				{
					myT.localEulerAngles = new UnityEngine.Vector3(myT.localEulerAngles.x, (- 90), myT.localEulerAngles.z);
					atkSnd();
					if (UnityEngine.Random.Range(1, 3) == 1)
					{
						myAni.Play("hitCross");
						crossing = true;
						standing = false;
						StartCoroutine(parti());
					}
					else
					{
						myAni.Play("hitLeft");
						lefting = true;
						standing = false;
						StartCoroutine(parti());
					}
				}
				
				if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.UpArrow))
				{
					myT.localEulerAngles = new UnityEngine.Vector3(myT.localEulerAngles.x, 0, myT.localEulerAngles.z);
					atkSnd();
					if (UnityEngine.Random.Range(1, 3) == 1)
					{
						myAni.Play("hitCross");
						crossing = true;
						standing = false;
						StartCoroutine(parti());
					}
					else
					{
						myAni.Play("hitLeft");
						lefting = true;
						standing = false;
						StartCoroutine(parti());
					}
				}
				// The down arrow does not turn the character. It plays a kick or a punch at equal
				// odds, and forward2kick adds a short lunge.
				if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.DownArrow))
				{
					if (UnityEngine.Random.Range(1, 3) == 1)
					{
						myAni.Play("kick");
						standing = false;
						kicking = true;
						StartCoroutine(forward2kick());
						UnityEngine.Object.Instantiate(kickSnd, myT.position, myT.rotation);
					}
					else
					{
						myAni.Play("punch");
						standing = false;
						punching = true;
						StartCoroutine(forward2kick());
						UnityEngine.Object.Instantiate(punchSnd, myT.position, myT.rotation);
					}
				}
			}
			if (walking == true)
			{
				
				// The ray runs along world +Z, not along the character's facing, for 0.7 units
				// against layers 8 and 19.
				if (UnityEngine.Physics.Raycast(rayPos.transform.position, UnityEngine.Vector3.forward, out hit, 0.7f, 1 << 8 | 1 << 19))
				{
					
					// Only an object with this exact name stops the run. Other hits on those
					// layers leave the character running.
					if (hit.collider.gameObject.name == "enemyA(Clone)")
					{
						walking = false;
						standing = true;
						myAni.Play("stand");
						// knowE stops InvokeRepeating from stacking while the enemy stays in
						// front. rayFreqnt sets knowE back when it cancels itself.
						if (knowE == true)
						{
							InvokeRepeating("rayFreqnt", 0, 1.0f);
							knowE = false;
						}
						
						
						UnityEngine.Debug.DrawRay(rayPos.transform.position, UnityEngine.Vector3.forward * 0.7f, UnityEngine.Color.green);
					}
				}
				else
				{
					
					UnityEngine.Debug.DrawRay(rayPos.transform.position, UnityEngine.Vector3.forward * 0.7f, UnityEngine.Color.red);
					
					// When nothing is ahead, yaw goes back to 0, so after a side swing the run
					// continues along +Z.
					myT.localEulerAngles = new UnityEngine.Vector3(myT.localEulerAngles.x, 0, myT.localEulerAngles.z);
				}
				// Sidestepping moves 1 unit per second along local right while the key is held.
				// Because this runs in Update, the step size follows frame time.
				if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftArrow))
					myRigid.MovePosition(myT.position + myT.right * (- 1) * UnityEngine.Time.deltaTime);
				if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.RightArrow))
					myRigid.MovePosition(myT.position + myT.right * 1 * UnityEngine.Time.deltaTime);
			}
			
			
			
			
		}
		// On a chariot, only left and right are read. They turn the character to ±45 and play
		// hitCross.
		if (onCharoit == true)
		{
			if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.RightArrow))
			{
				myT.localEulerAngles = new UnityEngine.Vector3(myT.localEulerAngles.x, 45, myT.localEulerAngles.z);
				myAni.Play("hitCross");
				standing = false;
				crossing = true;
				StartCoroutine(parti());
				atkSnd();
			}
			if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.LeftArrow))
			{
				myT.localEulerAngles = new UnityEngine.Vector3(myT.localEulerAngles.x, (- 45), myT.localEulerAngles.z);
				myAni.Play("hitCross");
				standing = false;
				crossing = true;
				StartCoroutine(parti());
				atkSnd();
			}
			
		}
		if (villian == true)
		{
			
			// In villian mode the ray follows rayPos's own forward, so it turns with the
			// character. It reaches 0.5 units on layers 8, 9 and 14.
			if (UnityEngine.Physics.Raycast(rayPos.transform.position, rayPos.transform.forward, out hit, 0.5f, 1 << 8 | 1 << 9 | 1 << 14))
			{
				
				UnityEngine.Debug.DrawRay(rayPos.transform.position, rayPos.transform.forward * 0.8f, UnityEngine.Color.blue);
				
				// Only the tags monster and villian block walking. A hit on any other tag leaves
				// canWalk unchanged for this frame.
				if (hit.collider.gameObject.tag == "monster" || hit.collider.gameObject.tag == "villian")
				{
					canWalk = false;
					UnityEngine.Debug.DrawRay(rayPos.transform.position, rayPos.transform.forward * 0.5f, UnityEngine.Color.red);
				}
			}
			else
			{
				
				canWalk = true;
				UnityEngine.Debug.DrawRay(rayPos.transform.position, rayPos.transform.forward * 0.5f, UnityEngine.Color.blue);
			}
			
			
			
			if (standing == true)
			{
				
				
				if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.UpArrow))
				{
					// With the way blocked, up attacks. With the way clear, it starts a run. Both
					// checks see the same canWalk, because the attack branch leaves it as it is.
					if (!(canWalk))
					{
						if (UnityEngine.Random.Range(1, 3) == 1)
						{
							myAni.Play("hitCross");
							crossing = true;
							standing = false;
							StartCoroutine(parti());
						}
						else
						{
							myAni.Play("hitLeft");
							lefting = true;
							standing = false;
							StartCoroutine(parti());
						}
					}
					if (canWalk == true)
					{
						myAni.Play("run");
						walking = true;
						standing = false;
					}
					
				}
				
				
				if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.DownArrow))
				{
					if (UnityEngine.Random.Range(1, 3) == 1)
					{
						myAni.Play("kick");
						kicking = true;
						standing = false;
						StartCoroutine(forward2kick());
						UnityEngine.Object.Instantiate(kickSnd, myT.position, myT.rotation);
					}
					else
					{
						myAni.Play("punch");
						punching = true;
						standing = false;
						StartCoroutine(forward2kick());
						UnityEngine.Object.Instantiate(punchSnd, myT.position, myT.rotation);
					}
				}
				
			}
			// Releasing up stops the run and clears canWalk. The raycast sets canWalk back to true
			// on a later frame if nothing is within 0.5 units.
			if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.UpArrow) && walking == true)
			{
				myAni.Play("stand");
				standing = true;
				walking = false;
				canWalk = false;
			}
			// Each frame a key is held, a torque of 10 is added about the up axis. Zeroing the
			// angular velocity on key release makes the turn stop at once instead of coasting.
			if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.RightArrow))
				myRigid.AddTorque(UnityEngine.Vector3.up * 10);
			if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftArrow))
				myRigid.AddTorque(UnityEngine.Vector3.up * (- 10));
			
			if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.RightArrow))
			{
				myRigid.angularVelocity = UnityEngine.Vector3.zero;
			}
			if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.LeftArrow))
			{
				myRigid.angularVelocity = UnityEngine.Vector3.zero;
			}
		}
	}

	/// <summary>
	/// InvokeRepeating runs this once a second after an enemy stops the run, and it does nothing
	/// while falling. When the +Z ray on layers 8 and 9 finds nothing within 0.7 units, it clears
	/// every action flag, resumes the run, cancels itself and re-arms knowE. The layer mask differs
	/// from the one Update uses to stop the run (19 versus 9).
	/// </summary>
	public virtual void  rayFreqnt ()
	{
		if (!(falling))
		{
			if (UnityEngine.Physics.Raycast(rayPos.transform.position, UnityEngine.Vector3.forward, out hit, 0.7f, 1 << 8 | 1 << 9))
			{
				
				// Any hit keeps the character stopped, because the name check has an empty body.
				if (hit.collider.gameObject.name == "enemyA(Clone)")
				{
					
				}
			}
			else
			{
				walking = true;
				standing = false;
				paining = false;
				// Lane-mode movement in FixedUpdate does not read canWalk, so clearing it here
				// does not stop the run.
				canWalk = false;
				running = false;
				lefting = false;
				kicking = false;
				punching = false;
				heading = false;
				stomaching = false;
				crossing = false;
				myAni.Play("run");
				CancelInvoke("rayFreqnt");
				knowE = true;
				
				
				UnityEngine.Debug.DrawRay(rayPos.transform.position, UnityEngine.Vector3.forward * 0.7f, UnityEngine.Color.yellow);
				
			}
			
		}
		
	}

	/// <summary>
	/// Dismounts the chariot. It drops y to 0, resets yaw, destroys the chariot object stored on
	/// mounting, and then resumes running in lane mode or stands in villian mode. The controller is
	/// then told newChariot and offChariotSndFun by message.
	/// </summary>
	public virtual void  makeChariotOff ()
	{
		onCharoit = false;
		myT.position = new UnityEngine.Vector3(myT.position.x, 0, myT.position.z);
		myT.localEulerAngles = new UnityEngine.Vector3(myT.localEulerAngles.x, 0, myT.localEulerAngles.z);
		UnityEngine.Object.Destroy(chariotCurrent.gameObject);
		if (!(villian))
		{
			myAni.Play("run");
			standing = false;
			walking = true;
		}
		else
		{
			myAni.Play("stand");
			standing = true;
			walking = false;
		}
		controller.SendMessage("newChariot");
		controller.SendMessage("offChariotSndFun");
		UnityEngine.Object.Instantiate(out4mChariot, myT.position, myT.rotation);
	}

	public virtual void  atkSnd ()
	{
		// A roll of 1 or 2 picks one of two attack sound prefabs, and the spawned copy is
		// destroyed after 1 s.
		int roll = UnityEngine.Random.Range(1, 3);
		if (roll == 1)
		{
			UnityEngine.GameObject snd1 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(attackSnd1, myT.position, myT.rotation);
			UnityEngine.Object.Destroy(snd1, 1);
		}
		if (roll == 2)
		{
			UnityEngine.GameObject snd2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(attackSnd2, myT.position, myT.rotation);
			UnityEngine.Object.Destroy(snd2, 1);
		}
	}

	/// <summary>
	/// Like the four methods below it, this clears one attack flag and returns the character to
	/// stand, which lets Update accept the next attack.
	/// </summary>
	public virtual void  leftingFun ()
	{
		lefting = false;
		standing = true;
		myAni.Play("stand");
	}

	public virtual void  stomachingFun ()
	{
		stomaching = false;
		standing = true;
		myAni.Play("stand");
	}

	public virtual void  crossingFun ()
	{
		crossing = false;
		standing = true;
		myAni.Play("stand");
	}

	public virtual void  kickingFun ()
	{
		kicking = false;
		standing = true;
		myAni.Play("stand");
	}

	public virtual void  punhingFun ()
	{
		punching = false;
		standing = true;
		myAni.Play("stand");
	}

	/// <summary>
	/// Nudges the character 3 × deltaTime forward, waits 0.5 s and nudges it back by 3 times that
	/// later frame's deltaTime. With deltaTime 0.02 on both frames, that is 0.06 units out and
	/// back.
	/// </summary>
	public virtual IEnumerator forward2kick ()
	{
		
		myRigid.MovePosition(myT.position + myT.forward * 3 * UnityEngine.Time.deltaTime);
		yield return new UnityEngine.WaitForSeconds(0.5f);
		myRigid.MovePosition(myT.position + myT.forward * (- 3) * UnityEngine.Time.deltaTime);
	}

	public virtual IEnumerator parti ()
	{
		// The sword collider and a 300-per-second emission rate stay on for 1 s. If two runs
		// overlap, the first one to finish switches both off while the other's second is still
		// running.
		swordParticles.GetComponent<UnityEngine.BoxCollider>().enabled = true;
		swordParticles.GetComponent<UnityEngine.ParticleSystem>().emissionRate = 300;
		yield return new UnityEngine.WaitForSeconds(1);
		swordParticles.GetComponent<UnityEngine.ParticleSystem>().emissionRate = 0;
		swordParticles.GetComponent<UnityEngine.BoxCollider>().enabled = false;
	}

	public virtual void  rewardPass ()
	{
		// The reward sets health to half the screen width, for example 640 on a 1280-pixel-wide
		// screen. It pushes this to the GUI and puts time back to normal speed.
		health = UnityEngine.Screen.width / 2;
		((guiS)(guiAll.GetComponent(typeof(guiS)))).healthH = health;
		UnityEngine.Time.timeScale = 1;
	}

	public virtual void  rewardFail ()
	{
		// A failed reward only restores the normal time scale, leaving health as it was.
		UnityEngine.Time.timeScale = 1;
	}

	/// <summary>
	/// Applies one hit: plays sound and blood effects at hitBy, clears all action flags and takes
	/// health from the GUI value.
	/// </summary>
	public virtual IEnumerator painingFun ()
	{
		
		// The roll chooses one matching pair of blood and pain sounds.
		int roll = UnityEngine.Random.Range(1, 3);
		if (roll == 1)
		{
			UnityEngine.GameObject b1 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(bloodSnd1, myT.position, myT.rotation);
			UnityEngine.GameObject p1 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(pain1snd, myT.position, myT.rotation);
			UnityEngine.Object.Destroy(b1, 1);
			UnityEngine.Object.Destroy(p1, 1);
		}
		if (roll == 2)
		{
			UnityEngine.GameObject b2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(bloodSnd2, myT.position, myT.rotation);
			UnityEngine.GameObject p2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(pain2snd, myT.position, myT.rotation);
			UnityEngine.Object.Destroy(b2, 1);
			UnityEngine.Object.Destroy(p2, 1);
		}
		// The blood effect is placed at hitBy, so callers must set hitBy before starting this.
		// Each caller in OnTriggerEnter does that.
		UnityEngine.GameObject bld = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(blood, hitBy.transform.position, myT.rotation);
		UnityEngine.Object.Destroy(bld, 1.5f);
		// Clearing the flags halts FixedUpdate movement and blocks attack input until painEnd or
		// fallEnd is called.
		canWalk = false;
		standing = false;
		walking = false;
		running = false;
		lefting = false;
		kicking = false;
		punching = false;
		heading = false;
		stomaching = false;
		crossing = false;
		// Each hit takes 20 from health, and the GUI bar shows the new health.
		health = (int)(((guiS)(guiAll.GetComponent(typeof(guiS)))).healthH - 20);
		((guiS)(guiAll.GetComponent(typeof(guiS)))).healthH = health;
		// A sponsor offer can be made twice at most, because canReward goes 0 → 1 → 2. It is
		// offered only once health is at or below an eighth of the screen width, for example 160
		// on a 1280-pixel-wide screen, and only when adcolony was found, which needs scene > 0.
		if (canReward <= 1 && health <= UnityEngine.Screen.width / 8 && adcolony != null)
		{
			canReward += 1;
			adcolony.SendMessage("sponsorAdd");
		}
		
		
		
		
		
		yield return new UnityEngine.WaitForEndOfFrame();
		// Reaching 0 sets falling, which stops rayFreqnt and most triggers from starting further
		// damage.
		if (health <= 0)
		{
			falling = true;
			myAni.Play("fall");
			UnityEngine.Object.Instantiate(deadSnd, myT.position, myT.rotation);
		}
		else
		{
			paining = true;
			myAni.Play("pain");
		}
		
		// In villian mode the hit knocks the character at speed 3 along the forward axis of the
		// attacker's root.
		if (villian == true)
			myRigid.velocity = hitBy.transform.root.forward * 3;
		
		
		
	}

	/// <summary>
	/// In lane mode the character resumes running unless it is on a chariot, where it stands. In
	/// villian mode it stands. falling is not reset here.
	/// </summary>
	public virtual void  painEnd ()
	{
		paining = false;
		
		if (!(villian))
		{
			if (!(onCharoit))
			{
				walking = true;
				myAni.Play("run");
			}
			if (onCharoit == true)
			{
				standing = true;
				myAni.Play("stand");
			}
		}
		if (villian == true)
		{
			standing = true;
			myAni.Play("stand");
		}
	}

	/// <summary>
	/// Runs after the fall clip. It turns off touch input and the music, stops the waves and clears
	/// the remaining enemies, then waits 1 s to report the loss. The clearing waits 0.1 s, so it
	/// starts before the loss screen stops time.
	/// </summary>
	public virtual IEnumerator fallEnd ()
	{
		
		// Keyboard handling in Update is not gated by this flag, so only the touch path stops.
		android = false;
		controller.GetComponent<UnityEngine.AudioSource>().Stop();
		((distributerS)(controller.GetComponent(typeof(distributerS)))).CancelInvoke("ene");
		StartCoroutine(deleteLeftOverE());
		yield return new UnityEngine.WaitForSeconds(1);
		controller.SendMessage("losed");
	}

	/// <summary>
	/// Runs only in villian mode. It drops the touch stick, moves the stick's inset back to joyXY,
	/// zeroes h and v, and disables CharacterController and ThirdPersonController for 0.5 s before
	/// enabling them again.
	/// </summary>
	public virtual IEnumerator charCont ()
	{
		
		
		if (villian == true)
		{
			touched = false;
			canWalk = false;
			walking = false;
			// The first assignment resets x and the second reads the updated rect to reset y.
			// Together they move the inset origin to joyXY and keep its size.
			joy.pixelInset = new UnityEngine.Rect(joyXY.x, joy.pixelInset.y, joy.pixelInset.width, joy.pixelInset.height);
			joy.pixelInset = new UnityEngine.Rect(joy.pixelInset.x, joyXY.y, joy.pixelInset.width, joy.pixelInset.height);
			((ThirdPersonController)(GetComponent(typeof(ThirdPersonController)))).h = 0;
			((ThirdPersonController)(GetComponent(typeof(ThirdPersonController)))).v = 0;
			GetComponent<UnityEngine.CharacterController>().enabled = false;
			GetComponent<ThirdPersonController>().enabled = false;
			yield return new UnityEngine.WaitForSeconds(0.5f);
			// The position read after the wait is written back right after both components are
			// enabled again.
			UnityEngine.Vector3 posCurrent = myT.position;
			GetComponent<UnityEngine.CharacterController>().enabled = true;
			GetComponent<ThirdPersonController>().enabled = true;
			myT.position = posCurrent;
		}
	}

	/// <summary>
	/// This is a coroutine so that some branches can wait. The checks are separate ifs, each
	/// matching by name or tag, so one collider could trigger more than one branch.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter (UnityEngine.Collider other)
	{
		
		
		// Enemy melee colliders start charCont every time, but damage is skipped while falling or
		// already in pain, so at most one hit counts per pain clip.
		if (other.gameObject.name == "swordEnemy" || other.gameObject.name == "eHandCollider" || other.gameObject.name == "elegCollider")
		{
			hitBy = other;
			StartCoroutine(charCont());
			if (!(falling) && !(paining))
				StartCoroutine(painingFun());
		}
		if (other.gameObject.tag == "chariot")
		{
			// Removing the chariot's sphere collider stops it from firing this trigger again. From
			// here on, LateUpdate keeps the character on chariotCharPos.
			UnityEngine.Object.Destroy(other.GetComponent(typeof(UnityEngine.SphereCollider)));
			chariotCurrent = other.gameObject;
			other.GetComponent<UnityEngine.Animation>().Play("walk");
			chariotCharPos = UnityEngine.GameObject.Find("chariotCharPos");
			myT.position = chariotCharPos.transform.position;
			onCharoit = true;
			walking = false;
			standing = true;
			myAni.Play("stand");
			((chariot)(other.GetComponent(typeof(chariot)))).runChariot = true;
			UnityEngine.Object.Instantiate(hero2chariot, myT.position, myT.rotation);
			controller.SendMessage("onChariotSndFun");
		}
		
		
		// A catapult ball knocks the character back at 20 and is destroyed. painingFun reads
		// hitBy's position before its first yield, inside this call, and Unity defers Destroy
		// until later in the frame.
		if (other.gameObject.name == "catapulBall(Clone)")
		{
			myRigid.velocity = transform.forward * (- 20);
			hitBy = other;
			UnityEngine.Object.Destroy(other.gameObject);
			if (!(falling) && !(paining))
				StartCoroutine(painingFun());
		}
		
		if (other.gameObject.name == "BallMonster(Clone)")
		{
			hitBy = other;
			UnityEngine.Object.Destroy(other.gameObject);
			StartCoroutine(charCont());
			if (!(falling) && !(paining))
				StartCoroutine(painingFun());
		}
		// The health field itself is not updated here. painingFun reads healthH afresh, so the
		// pickup counts from the next hit.
		if (other.gameObject.tag == "health")
		{
			((guiS)(guiAll.GetComponent(typeof(guiS)))).healthH += 35;
			UnityEngine.Object.Instantiate(rechargeSnd, myT.position, myT.rotation);
			// The pickup adds 35 to the GUI value and then caps it at maxH.
			if (((guiS)(guiAll.GetComponent(typeof(guiS)))).healthH > maxH)
				((guiS)(guiAll.GetComponent(typeof(guiS)))).healthH = maxH;
			UnityEngine.Object.Destroy(other.gameObject);
		}
		
		// Cancelling ene on distributerS stops further enemy spawning. In scene 1, endOfLineFun is
		// sent only after an extra 8 s.
		if (other.gameObject.name == "endLine")
		{
			UnityEngine.Object.Destroy(other.gameObject);
			((distributerS)(controller.GetComponent(typeof(distributerS)))).CancelInvoke("ene");
			if (scene == 1)
				yield return new UnityEngine.WaitForSeconds(8);
			controller.SendMessage("endOfLineFun");
			
		}
		
		// Switches the character to villian mode. It dismounts any chariot first, unlocks yaw for
		// torque turning, enables the third-person components, disables the three arm colliders,
		// turns on SmoothFollow at height 0.5 and stops spawning. After 3 s it clears the enemies
		// that are left.
		if (other.gameObject.name == "villianPlace")
		{
			UnityEngine.Object.Destroy(other.gameObject);
			UnityEngine.Object.Instantiate(monsterEnterSnd, myT.position, myT.rotation);
			villian = true;
			walking = false;
			standing = true;
			canWalk = false;
			myAni.Play("stand");
			if (onCharoit == true)
				makeChariotOff();
			// The &= ~ clears only the FreezeRotationY bit and keeps every other constraint.
			myRigid.constraints &= ~UnityEngine.RigidbodyConstraints.FreezeRotationY;
			guiAll.SendMessage("vill");
			controller.SendMessage("monsterF");
			restricted.SetActive(true);
			UnityEngine.Vector3 posCurrent = myT.position;
			GetComponent<UnityEngine.CharacterController>().enabled = true;
			GetComponent<ThirdPersonController>().enabled = true;
			myT.position = posCurrent;
			arm1.GetComponent<UnityEngine.SphereCollider>().enabled = false;
			arm2.GetComponent<UnityEngine.SphereCollider>().enabled = false;
			arm3.GetComponent<UnityEngine.SphereCollider>().enabled = false;
			cam.GetComponent<SmoothFollow>().enabled = true;
			((SmoothFollow)(cam.GetComponent(typeof(SmoothFollow)))).height = 0.5f;
			((distributerS)(controller.GetComponent(typeof(distributerS)))).CancelInvoke("ene");
			yield return new UnityEngine.WaitForSeconds(3);
			StartCoroutine(deleteLeftOverE());
		}
		
		// This branch and the two below start painingFun even while falling or in pain, unlike the
		// enemy-collider branches. The character is knocked along the particle's forward at 25.
		if (other.gameObject.name == "partClappingC(Clone)")
		{
			hitBy = other;
			UnityEngine.Object.Destroy(other.gameObject);
			StartCoroutine(charCont());
			myRigid.velocity = other.transform.forward * 25;
			standing = false;
			walking = false;
			StartCoroutine(painingFun());
		}
		if (other.gameObject.name == "leggParticles(Clone)")
		{
			hitBy = other;
			StartCoroutine(charCont());
			myRigid.velocity = transform.forward * (- 25);
			standing = false;
			walking = false;
			StartCoroutine(painingFun());
		}
		if (other.gameObject.name == "tailColli")
		{
			hitBy = other;
			StartCoroutine(charCont());
			// The tail pushes the character along the attacker root's left, at speed 40.
			myRigid.velocity = other.transform.root.right * (- 40);
			standing = false;
			walking = false;
			StartCoroutine(painingFun());
		}
		// The first trigger finds monster1(Clone) and moves it to a fixed spot. The second trigger
		// relies on currentMonster, so it needs the first to have fired earlier.
		if (other.gameObject.name == "monsterChangeposTrig1")
		{
			currentMonster = UnityEngine.GameObject.Find("monster1(Clone)");
			currentMonster.transform.position = new UnityEngine.Vector3(0, 7.35f, 902);
		}
		if (other.gameObject.name == "monsterChangeposTrig2")
		{
			((monsterS)(currentMonster.GetComponent(typeof(monsterS)))).balling = false;
			currentMonster.transform.position = new UnityEngine.Vector3(0, 7.35f, 923);
			// isVillian ensures that villianF is sent to the controller once.
			if (!(isVillian))
			{
				controller.SendMessage("villianF");
				isVillian = true;
			}
		}
		
		if (other.gameObject.name == "unlocked")
		{
			UnityEngine.Object.Destroy(other.gameObject);
			UnityEngine.Object.Instantiate(newArmor, myT.position, myT.rotation);
			// The scene value picks which unlock flag on guiS is set and which named object's
			// sphere collider is enabled.
			if (scene == 1)
			{
				((guiS)(guiAll.GetComponent(typeof(guiS)))).arm1Unlk = true;
				UnityEngine.GameObject a1 = UnityEngine.GameObject.Find("ball");
				a1.GetComponent<UnityEngine.SphereCollider>().enabled = true;
			}
			if (scene == 2)
			{
				((guiS)(guiAll.GetComponent(typeof(guiS)))).arm2Unlk = true;
				UnityEngine.GameObject b1 = UnityEngine.GameObject.Find("arrows");
				b1.GetComponent<UnityEngine.SphereCollider>().enabled = true;
			}
			if (scene == 3)
			{
				((guiS)(guiAll.GetComponent(typeof(guiS)))).arm3Unlk = true;
				UnityEngine.GameObject c1 = UnityEngine.GameObject.Find("carpetSwiper");
				c1.GetComponent<UnityEngine.SphereCollider>().enabled = true;
			}
		}
		
		if (other.gameObject.name == "sideBars")
		{
			// Touching a side bar moves x back to 0 and pushes z back by 2. For example, (3, 0,
			// 50) becomes (0, 0, 48).
			myT.position = new UnityEngine.Vector3(0, myT.position.y, myT.position.z);
			myT.position = new UnityEngine.Vector3(myT.position.x, myT.position.y, myT.position.z - 2);
		}
	}

	public virtual void  OnParticleCollision (UnityEngine.GameObject other)
	{
		// A particle hit from partSystem knocks the character backward at 25.
		if (other.gameObject.name == "partSystem")
			myRigid.velocity = transform.forward * (- 25);
	}

	public virtual IEnumerator deleteLeftOverE ()
	{
		
		// The enemy list is captured before the 0.1 s wait, so enemies spawned during the wait are
		// not destroyed.
		UnityEngine.GameObject[] leftOverEobjs = UnityEngine.GameObject.FindGameObjectsWithTag("enemy");
		yield return new UnityEngine.WaitForSeconds(0.1f);
		for (int x = 0; x < leftOverEobjs.Length; x++)
		{
			UnityEngine.Object.Destroy(leftOverEobjs[x]);
		}
	}

	public virtual void  LateUpdate ()
	{
		// Runs after the frame's Update calls and snaps the character back onto the seat each
		// frame while mounted.
		if (onCharoit == true)
			myT.position = chariotCharPos.transform.position;
	}

	/// <summary>
	/// Switches the character to free villian control and stops spawning. It spawns two rechargers
	/// 5 units to each side and 9 units ahead in world x and z at y 0. For example, a character at
	/// (1, 0, 20) gets rechargers at (-4, 0, 29) and (6, 0, 29).
	/// </summary>
	public virtual void  thirdPerson ()
	{
		GetComponent<ThirdPersonController>().enabled = true;
		myRigid.constraints &= ~UnityEngine.RigidbodyConstraints.FreezeRotationY;
		UnityEngine.Object.Instantiate(rechargers, new UnityEngine.Vector3(myT.position.x - 5, 0, myT.position.z + 9), myT.rotation);
		UnityEngine.Object.Instantiate(rechargers, new UnityEngine.Vector3(myT.position.x + 5, 0, myT.position.z + 9), myT.rotation);
		((distributerS)(controller.GetComponent(typeof(distributerS)))).CancelInvoke("ene");
		((guiS)(guiAll.GetComponent(typeof(guiS)))).villian = true;
		villian = true;
		walking = false;
		standing = true;
		myAni.Play("stand");
		canWalk = false;
	}

	public virtual void  pain2End ()
	{
	}

	public virtual void  androidFun ()
	{
		if (villian == false)
		{
			// fp holds the point where the touch began and lp its latest point. Both persist
			// between frames, so a finished swipe keeps its offset until the next touch begins.
			foreach (UnityEngine.Touch tch in UnityEngine.Input.touches)
			{
				if (tch.phase == UnityEngine.TouchPhase.Began)
				{
					fp = tch.position;
					lp = tch.position;
				}
				if (tch.phase == UnityEngine.TouchPhase.Moved)
				{
					lp = tch.position;
				}
				// A horizontal offset above 10 pixels sidesteps 0.5 units per second each frame.
				// fp.x - lp.x = 40, meaning the finger moved 40 pixels left, moves the character
				// along -right.
				if (walking == true)
				{
					if (fp.x - lp.x > 10)
						myRigid.MovePosition(myT.position + myT.right * (- 0.5f) * UnityEngine.Time.deltaTime);
					else if (fp.x - lp.x < (- 10))
						myRigid.MovePosition(myT.position + myT.right * 0.5f * UnityEngine.Time.deltaTime);
				}
				
				// standing is tested once for this whole block, so a diagonal swipe can fire both
				// a side swing and a vertical action in the same pass.
				if (standing == true)
				{
					
					
					// A leftward swipe faces the character to -90, or to -45 on a chariot. A
					// rightward swipe mirrors this.
					if (fp.x - lp.x > 10)
					{
						if (!onCharoit)
							myT.localEulerAngles = new UnityEngine.Vector3(myT.localEulerAngles.x, (- 90), myT.localEulerAngles.z);
						else
							myT.localEulerAngles = new UnityEngine.Vector3(myT.localEulerAngles.x, (- 45), myT.localEulerAngles.z);
						myAni.Play("hitCross");
						standing = false;
						crossing = true;
						atkSnd();
						StartCoroutine(parti());
					}
					else if (fp.x - lp.x < (- 10))
					{
						if (!onCharoit)
							myT.localEulerAngles = new UnityEngine.Vector3(myT.localEulerAngles.x, 90, myT.localEulerAngles.z);
						else
							myT.localEulerAngles = new UnityEngine.Vector3(myT.localEulerAngles.x, 45, myT.localEulerAngles.z);
						myAni.Play("hitCross");
						standing = false;
						crossing = true;
						atkSnd();
						StartCoroutine(parti());
					}
					
					
					// Touch y grows upward, so an upward swipe of more than 20 pixels attacks
					// forward and a downward one kicks or punches. Both are ignored on a chariot.
					if (fp.y - lp.y < (- 20))
					{
						if (!onCharoit)
						{
							myT.localEulerAngles = new UnityEngine.Vector3(myT.localEulerAngles.x, 0, myT.localEulerAngles.z);
							myAni.Play("hitCross");
							standing = false;
							crossing = true;
							atkSnd();
							StartCoroutine(parti());
						}
					}
					else if (fp.y - lp.y > 20)
					{
						if (!onCharoit)
						{
							if (UnityEngine.Random.Range(1, 3) == 1)
							{
								myAni.Play("kick");
								standing = false;
								kicking = true;
								StartCoroutine(forward2kick());
								UnityEngine.Object.Instantiate(kickSnd, myT.position, myT.rotation);
							}
							else
							{
								myAni.Play("punch");
								standing = false;
								punching = true;
								StartCoroutine(forward2kick());
								UnityEngine.Object.Instantiate(punchSnd, myT.position, myT.rotation);
							}
						}
					}
				}
			}
		}
		if (villian == true)
		{
			// In villian mode only the first touch is read.
			if (UnityEngine.Input.touchCount > 0)
			{
				UnityEngine.Vector3 touchPos = new UnityEngine.Vector3(UnityEngine.Input.GetTouch(0).position.x, UnityEngine.Input.GetTouch(0).position.y, 5.0f);
				UnityEngine.Ray ray = UnityEngine.Camera.main.ScreenPointToRay(touchPos);
				UnityEngine.Touch t = UnityEngine.Input.GetTouch(0);
				if (t.phase == UnityEngine.TouchPhase.Began)
				{
					
					// Pressing the stick enables both movement components and starts the run
					// animation.
					if (joy.HitTest(UnityEngine.Input.GetTouch(0).position))
					{
						touched = true;
						GetComponent<UnityEngine.CharacterController>().enabled = true;
						GetComponent<ThirdPersonController>().enabled = true;
						canWalk = true;
						walking = true;
						standing = false;
						GetComponent<UnityEngine.Animation>().Stop();
						myAni.Play("run");
					}
					
					if (hitTxr.HitTest(UnityEngine.Input.GetTouch(0).position))
					{
						walking = false;
						standing = false;
						GetComponent<UnityEngine.Animation>().Stop();
						// Range(0, 5) gives 0 to 4, so 3 and 4 both lead to hitCross, making it
						// twice as likely as each of the other clips.
						int roll = UnityEngine.Random.Range(0, 5);
						if (roll == 0)
						{
							myAni.Play("punch");
							StartCoroutine(parti());
							StartCoroutine(parti());
						}
						if (roll == 1)
						{
							myAni.Play("kick");
							StartCoroutine(parti());
							StartCoroutine(parti());
						}
						if (roll == 2)
						{
							myAni.Play("hitLeft");
							StartCoroutine(parti());
							StartCoroutine(parti());
						}
						if (roll > 2)
						{
							myAni.Play("hitCross");
							StartCoroutine(parti());
							StartCoroutine(parti());
						}
					}
				}
				if (t.phase == UnityEngine.TouchPhase.Moved)
				{
					
					// The else pairs with the inner if. A move on the stick without canWalk or
					// touched recentres it, and a move off the stick does nothing.
					if (joy.HitTest(UnityEngine.Input.GetTouch(0).position))
						if (canWalk == true && touched == true)
						{
							// The inset is centred on the finger (y also uses half the width), and
							// h and v are half of its origin. With width 64 and a touch at (300,
							// 200), the inset sits at (268, 168), giving h 134 and v 84.
							joy.pixelInset = new UnityEngine.Rect(touchPos.x - joy.pixelInset.width / 2, joy.pixelInset.y, joy.pixelInset.width, joy.pixelInset.height);
							joy.pixelInset = new UnityEngine.Rect(joy.pixelInset.x, touchPos.y - joy.pixelInset.width / 2, joy.pixelInset.width, joy.pixelInset.height);
							((ThirdPersonController)(GetComponent(typeof(ThirdPersonController)))).h = joy.pixelInset.x / 2;
							((ThirdPersonController)(GetComponent(typeof(ThirdPersonController)))).v = joy.pixelInset.y / 2;
						}
						else
						{
							joy.pixelInset = new UnityEngine.Rect(joyXY.x, joy.pixelInset.y, joy.pixelInset.width, joy.pixelInset.height);
							joy.pixelInset = new UnityEngine.Rect(joy.pixelInset.x, joyXY.y, joy.pixelInset.width, joy.pixelInset.height);
							((ThirdPersonController)(GetComponent(typeof(ThirdPersonController)))).h = 0;
							((ThirdPersonController)(GetComponent(typeof(ThirdPersonController)))).v = 0;
							walking = false;
							standing = true;
							myAni.Play("stand");
						}
				}
				if (t.phase == UnityEngine.TouchPhase.Ended)
				{
					
					// Lifting the finger on the stick recentres it, zeroes the input and stands
					// the character.
					if (joy.HitTest(UnityEngine.Input.GetTouch(0).position))
					{
						touched = false;
						joy.pixelInset = new UnityEngine.Rect(joyXY.x, joy.pixelInset.y, joy.pixelInset.width, joy.pixelInset.height);
						joy.pixelInset = new UnityEngine.Rect(joy.pixelInset.x, joyXY.y, joy.pixelInset.width, joy.pixelInset.height);
						((ThirdPersonController)(GetComponent(typeof(ThirdPersonController)))).h = 0;
						((ThirdPersonController)(GetComponent(typeof(ThirdPersonController)))).v = 0;
						walking = false;
						standing = true;
						myAni.Play("stand");
					}
					
					if (hitTxr.HitTest(UnityEngine.Input.GetTouch(0).position))
					{
						
					}
				}
			}
			
		}
		
	}

	/// <summary>
	/// The engine runs Main when the hero is loaded, as it does for these converted scripts, so these
	/// clip speeds apply from the start.
	/// </summary>
	public virtual void  Main ()
	{
		// Speed scales how fast each clip plays back. Pain at 0.3 lasts about 3.3 times its clip
		// length, and fall at 0.8 lasts 1.25 times its clip length.
		GetComponent<UnityEngine.Animation>()["walk"].speed = 1;
		GetComponent<UnityEngine.Animation>()["hitLeft"].speed = 1;
		GetComponent<UnityEngine.Animation>()["hitCross"].speed = 1;
		GetComponent<UnityEngine.Animation>()["pain"].speed = 0.3f;
		GetComponent<UnityEngine.Animation>()["win"].speed = 3;
		GetComponent<UnityEngine.Animation>()["run"].speed = 0.7f;
		GetComponent<UnityEngine.Animation>()["kick"].speed = 1;
		GetComponent<UnityEngine.Animation>()["punch"].speed = 1;
		GetComponent<UnityEngine.Animation>()["fall"].speed = 0.8f;
	}

	public int tst;
	/// <summary>
	/// These defaults are for fields that no method here reads.
	/// </summary>
	public heroS()
	{
		walkSpeed = 2.0f;
		speedSmoothing = 4;
		inAirVelocity = UnityEngine.Vector3.zero;
		speed = 6.0f;
		runSpeed = 9.0f;
		rotateSpeed = 90;
		gravity = 20;
		moveDirection = UnityEngine.Vector3.zero;
		grounded = true;
	}
	private UnityEngine.Transform myT;
	private UnityEngine.Rigidbody myRigid;
	private UnityEngine.Animation myAni;
	private UnityEngine.GameObject rayPos;
	private UnityEngine.Vector3 fwd;
	private UnityEngine.RaycastHit hit;
	/// <summary>
	/// hitBy is the collider of the last hit, and painingFun reads it for the blood position and
	/// the villian knockback.
	/// </summary>
	private UnityEngine.Collider hitBy;
	private UnityEngine.GameObject swordParticles;
	private UnityEngine.GameObject chariotCurrent;
	public UnityEngine.GameObject newArmor;
	/// <summary>
	/// When true, Update, FixedUpdate and androidFun switch to free movement. The villianPlace
	/// trigger or thirdPerson sets it.
	/// </summary>
	public bool villian;
	public UnityEngine.GameObject controller;
	public bool android;
	public bool onCharoit;
	/// <summary>
	/// standing gates attack input. The attack and pain flags below it are raised by the actions
	/// and cleared by the end methods.
	/// </summary>
	public bool standing;
	public bool walking;
	public bool running;
	public bool lefting;
	public bool heading;
	public bool stomaching;
	public bool crossing;
	public bool punching;
	public bool kicking;
	public bool winning;
	public bool falling;
	public bool paining;
	public UnityEngine.GameObject arm1;
	public UnityEngine.GameObject arm2;
	public UnityEngine.GameObject arm3;
	public float spd;
	private UnityEngine.GameObject cam;
	public bool knowE;
	private UnityEngine.Quaternion defRot;
	private UnityEngine.Vector2 fp;
	private UnityEngine.Vector2 lp;
	public UnityEngine.GUITexture joy;
	public UnityEngine.GUITexture hitTxr;
	/// <summary>
	/// joyXY is the rest position that the stick inset returns to whenever touch walking stops.
	/// </summary>
	public UnityEngine.Vector2 joyXY;
	public bool canWalk;
	/// <summary>
	/// health is a copy of guiS.healthH as of the last hit or reward, not a live value.
	/// </summary>
	public int health;
	private float maxH;
	private UnityEngine.GameObject restricted;
	public UnityEngine.GameObject blood;
	public UnityEngine.GameObject rechargeSnd;
	public UnityEngine.GameObject rechargers;
	public UnityEngine.GameObject attackSnd1;
	public UnityEngine.GameObject attackSnd2;
	public UnityEngine.GameObject bloodSnd1;
	public UnityEngine.GameObject bloodSnd2;
	public UnityEngine.GameObject swordSnd1;
	public UnityEngine.GameObject swordSnd2;
	public UnityEngine.GameObject pain1snd;
	public UnityEngine.GameObject pain2snd;
	public UnityEngine.GameObject kickSnd;
	public UnityEngine.GameObject punchSnd;
	public UnityEngine.GameObject deadSnd;
	public UnityEngine.GameObject monsterEnterSnd;
	public UnityEngine.GameObject hero2chariot;
	public UnityEngine.GameObject out4mChariot;
	public UnityEngine.GameObject stand2hit;
	private UnityEngine.GameObject chariotCharPos;
	private UnityEngine.GameObject currentMonster;
	private bool isVillian;
	private UnityEngine.GameObject interScene;
	private int scene;
	private UnityEngine.GameObject guiAll;
	public UnityEngine.GameObject adcolony;
	/// <summary>
	/// canReward counts the sponsor offers made from painingFun.
	/// </summary>
	public int canReward;
	public bool addReady;
	public UnityEngine.GameObject adder;
	public bool touched;
	public float v;
	public float h;
	public UnityEngine.GameObject dummy;
	public float walkSpeed;
	private bool isMoving;
	public int speedSmoothing;
	private float verticalSpeed;
	private float moveSpeed;
	private UnityEngine.Vector3 inAirVelocity;
	private bool movingBack;
	public float speed;
	public float runSpeed;
	public int rotateSpeed;
	public float gravity;
	private UnityEngine.Vector3 moveDirection;
	private bool grounded;
}
