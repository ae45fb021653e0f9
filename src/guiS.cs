using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class guiS : MonoBehaviour
{
	public GUITexture hHealthIn = null; //Dynamic healthbar for Hero
	public GUITexture hHealthOut = null; //Static healthbar for Hero
	public GUIText code = null; //Code for the tools
	public GUIText pointsTxt = null; //Points Tool
	public GUIText pointsInt = null; //Points integar
	public GUITexture guiDown = null; //Tool selection 
	public GUITexture carpet = null; //Cape tool
	public GUITexture arrow = null; //Arrow tool
	public GUITexture ball = null; //Fire tool
	public GUITexture lit = null; //Selected tool light effect
	public GUITexture carpetX = null; //Tigger for inputing cape tool
	public GUITexture arrowX = null; //Trigger fro inputing arrow tool
	public int purchased = 0;
	private GameObject interScene; //InterSceneTransitionVariable
	public int scene; //SceneVariables
	public float wid2; //WidVariables
	public float wid; //WidVariables
	public GameObject arrows; //The Scripts of Tools
	public GameObject ballSwiper = null;
	public GameObject carpetSwiper = null;
	public GameObject reArrangeSnd = null;
	public GameObject hero = null; 
	public float ww; //The Biggets variable for the screen setting
	public float www = 0f; //The Biggets variable for the screen setting
	public float healthH; //Variable for the Health gui
	public GUITexture joy; //Joysctick GUI
	public GUITexture joyBg; //Joystick backdrop
	public GUITexture hitTxr; //Hit Button GUI
	public float tst = 0.0f; //Variable for hit button transition
	public bool joyStkMov; //Variable for joystick transition
	public bool hitStkMov; //Variable for hit button transition
	public Texture logo; //The logo
	public Texture arm1; //Tool GUI pics
	public Texture arm2;//Tool GUI pics
	public Texture arm3;//Tool GUI pics
	public GUIStyle continu;
	public bool arm1Unlk; //Bool for the unlock pic on the tool
	public bool arm2Unlk;//Bool for the unlock pic on the tool
	public bool arm3Unlk;//Bool for the unlock pic on the tool
	public float d; //The variable for small screens
	public float tt; //Variable for the 3 tool GUI movable transition
	public float js; //Variable for joystick sizing	
	public float hitTxrDefX; //Variable for hit button sizing
	public int dnA; //Variable for the 3 tool GUI movable transition
	public int dnC; //Variable for the 3 tool GUI movable transition
	public int dnB; //Variable for the 3 tool GUI movable transition
	public int dnD; //Variable for the 3 tool GUI movable transition
	public bool villian; //Boolean for the second scene trigger
	public float hideTools = 0f;
	public float ddd = 1f; //Variable for the 3 tool GUI movable transition
	public GUIStyle sndOn; //Style for the sound button sprite
	public GUIStyle sndOff;//Style for the sound button sprite
	public float aa; //Variable for the 3 tool GUI movable transition
	public float bb; //Variable for the 3 tool GUI movable transition
	public float ccc; //Variable for the 3 tool GUI movable transition
		

	public virtual void Start()
	{
		hero = GameObject.Find("hero"); //Find the hero GO
		code.enabled = false; //Disable the hidden text
		
		interScene = GameObject.Find("interScene"); //Find the interScene GO
		scene = ((interSceneS)interScene.GetComponent(typeof(interSceneS))).scene; //Get the scene transition Variable 
		
		arrows = GameObject.Find("arrows"); //Find the arrows GO
		
		ballSwiper = GameObject.Find("ball"); //Find the ball GO
		carpetSwiper = GameObject.Find("carpetSwiper"); //Find the carpetSwiper GO

		carpetX.enabled = false; //Disable the carpetX GUI
		arrowX.enabled = false; //Disable the arrowX GUI
		
		interScene = GameObject.Find("interScene"); //Find the interScene GO
		scene = ((interSceneS)interScene.GetComponent(typeof(interSceneS))).scene; //Get the scene transition Variable 
		
		if (scene == 0) //If scene is 0
		{
			hHealthIn.enabled = false; //Disable the hHealthIn GUI
			hHealthOut.enabled = false; //Disable the hHealthOut GUI
			guiDown.enabled = false;  //Disable the guiDown GUI
			arrow.enabled = false; //Disable the arrow GUI
			ball.enabled = false; //Disable the ball GUI
			carpet.enabled = false; //Disable the carpet GUI
			carpetX.enabled = false; //Disable the carpetX GUI
		}
		// Integer division happens before the float assignment, so an odd width rounds down: a
		// 1081 px screen gives 540, not 540.5. The same holds for www, wid and wid2.
		ww = Screen.width / 2; //The Biggets variable for the screen setting
		// The health bar starts full at half the screen width, the same width the static outer bar
		// is drawn at in Update.
		healthH = ww; //Variable for the Health gui
		www = Screen.width / 4; //The Biggets variable for the screen setting
		js = 20; //Variable for joystick sizing
		hitTxrDefX = Screen.width / 1.5f; //Variable for hit button sizing

		Rect joyBgRect = joyBg.pixelInset; //Joystick backdrop size and position
		joyBgRect.height = ww;
		joyBgRect.width = ww;
		// The joystick starts 120 px off the left edge. Update slides it in at 120 px per second
		// only after vill sets joyStkMov, so until then it stays partly hidden.
		joyBgRect.x = -120;
		joyBg.pixelInset = joyBgRect;

		Rect joyRect = joy.pixelInset; //Joystick size and position
		joyRect.height = ww;
		joyRect.width = ww;
		joyRect.x = -120;
		joy.pixelInset = joyRect;

		Rect hitRect = hitTxr.pixelInset; //Hit button size and position
		hitRect.height = ww / 2;
		hitRect.width = ww / 2;
		// The hit button starts at the right screen edge and slides left to hitTxrDefX once
		// hitStkMov is set.
		hitRect.x = Screen.width;
		hitRect.y = ww / 2.25f;
		hitTxr.pixelInset = hitRect;

		ball.enabled = false; //Disable the ball GUI
		((heroS)hero.GetComponent(typeof(heroS))).arm1.GetComponent<SphereCollider>().enabled = false;
		arrow.enabled = false; //Disable the arrow GUI
		((heroS)hero.GetComponent(typeof(heroS))).arm2.GetComponent<SphereCollider>().enabled = false;
		carpet.enabled = false; //Disable the carpet GUI
		((heroS)hero.GetComponent(typeof(heroS))).arm3.GetComponent<SphereCollider>().enabled = false;
		if (scene == 2) //If scene is 2
		{
			ball.enabled = true; //Enable the ball GUI
			((heroS)hero.GetComponent(typeof(heroS))).arm1.GetComponent<SphereCollider>().enabled = true;
		}
		if (scene == 3) //If scene is 3
		{
			ball.enabled = true; //Enable the ball GUI
			((heroS)hero.GetComponent(typeof(heroS))).arm1.GetComponent<SphereCollider>().enabled = true;
			arrow.enabled = true; //Enable the arrow GUI
			((heroS)hero.GetComponent(typeof(heroS))).arm2.GetComponent<SphereCollider>().enabled = true;
		}
	}

	public virtual void Update()
	{
		wid = Screen.width / 3; //WidVariables
		wid2 = Screen.width / 2; //WidVariables
		ww = Screen.width / 2; //The Biggets variable for the screen setting
		if (joyStkMov) //If joystick is up movable
		{
			Rect joyBgRect = joyBg.pixelInset;
			joyBgRect.x = joyBg.pixelInset.x + Time.deltaTime * 120;
			joyBg.pixelInset = joyBgRect;
			Rect joyRect = joy.pixelInset;
			joyRect.x = joy.pixelInset.x + Time.deltaTime * 120;
			joy.pixelInset = joyRect;
			// Once the backdrop passes x = 0 it is snapped to exactly 0, together with the knob,
			// so the overshoot from the last frame's step is removed.
			if (joyBg.pixelInset.x > 0) //If the joyBg x Is not 0 ( on the screen ) 
			{
				joyStkMov = false; //Stop Joystick from moving 
				joyRect = joy.pixelInset;
				joyRect.x = 0;
				joy.pixelInset = joyRect;
				joyBgRect = joyBg.pixelInset;
				joyBgRect.x = 0;
				joyBg.pixelInset = joyBgRect;
			}
		}
		if (hitStkMov) //If hitMov is up movable
		{
			Rect hitRect = hitTxr.pixelInset;
			hitRect.x = hitTxr.pixelInset.x - Time.deltaTime * 120;
			hitTxr.pixelInset = hitRect;
			// Once the button reaches or passes hitTxrDefX it is snapped back to it, which stops
			// it from drifting further left.
			if (hitTxr.pixelInset.x < hitTxrDefX) //If the hittxr is not on the screen
			{
				hitStkMov = false; //Stop Hit button from moving
				hitRect = hitTxr.pixelInset;
				hitRect.x = hitTxrDefX;
				hitTxr.pixelInset = hitRect;
			}
		}
		code.fontSize = Screen.width / 17;  //Code size change
		Vector2 codeOffset = code.pixelOffset;
		codeOffset.x = 5; //Code GUI X position
		codeOffset.y = Screen.height / 3.5f; //Code GUI Y position
		code.pixelOffset = codeOffset;

		Vector2 pointsTxtOffset = pointsTxt.pixelOffset;
		pointsTxtOffset.x = Screen.width / 12; //PointsText GUI X position
		pointsTxtOffset.y = Screen.height / 1.2f; //PointsText GUI Y position
		pointsTxt.pixelOffset = pointsTxtOffset;

		Vector2 pointsIntOffset = pointsInt.pixelOffset;
		pointsIntOffset.x = Screen.width / 4; //PointsInt GUI X position
		pointsIntOffset.y = Screen.height / 1.2f; //PointsInt GUI Y position
		pointsInt.pixelOffset = pointsIntOffset;

		Rect r = ball.pixelInset; //Tool GUI size changes
		r.width = wid;
		ball.pixelInset = r;
		r = arrow.pixelInset;
		r.width = wid;
		arrow.pixelInset = r;
		r = lit.pixelInset;
		r.width = wid;
		lit.pixelInset = r;
		r = carpet.pixelInset;
		r.width = wid;
		carpet.pixelInset = r;
		r = carpet.pixelInset;
		r.height = Screen.height / 6;
		carpet.pixelInset = r;
		r = lit.pixelInset;
		r.height = Screen.height / 6;
		lit.pixelInset = r;
		r = arrow.pixelInset;
		r.height = Screen.height / 6;
		arrow.pixelInset = r;
		r = ball.pixelInset;
		r.height = Screen.height / 6;
		ball.pixelInset = r;

		// While villian is set, this block is skipped so LateUpdate can slide the tool bar down.
		// Otherwise the rows below would pin it back at y = 0 every frame.
		if (!villian)
		{
			r = guiDown.pixelInset;
			r.width = Screen.width; //Tool selection GUI width
			guiDown.pixelInset = r;
			r = guiDown.pixelInset;
			r.height = Screen.height / 6; //Tool selection GUI height
			guiDown.pixelInset = r;
			r = guiDown.pixelInset;
			r.x = 0; //Tool selection GUI X position
			guiDown.pixelInset = r;
			// The dn flags are 0 at rest (pinned at y = 0), 1 while hidden at -128 during an
			// unlock, and 2 while sliding back up at 150 px per second. When a flag reaches y > 0
			// it resets to 0, and the next frame snaps y back to 0.
			if (dnD == 0) { //If toolSelectGUI is at the default postion
				r = guiDown.pixelInset;
				r.y = 0; //Tool Select GUI Y position
				guiDown.pixelInset = r;
			}
			r = carpet.pixelInset;
			r.x = 0; //Carpet Tool X position
			carpet.pixelInset = r;
			if (dnC == 0) { //If Carpet is at the default postion
				r = carpet.pixelInset;
				r.y = 0; //Carpet Tool Y psition
				carpet.pixelInset = r;
			}
			r = lit.pixelInset;
			r.x = 0; //lit effect X position
			lit.pixelInset = r;
			r = lit.pixelInset;
			r.y = 0; //lit effect Y psition
			lit.pixelInset = r;
			r = arrow.pixelInset;
			// Arrow is centred and ball is right-aligned. With a 900 px screen, wid is 300, so
			// arrow.x is 450 - 150 = 300 and ball.x is 900 - 300 = 600.
			r.x = (Screen.width / 2) - (wid / 2); //Arrow Tool X position
			arrow.pixelInset = r;
			if (dnA == 0) { //If Arrow is at default
				r = arrow.pixelInset;
				r.y = 0; //Arrow Tool Y position
				arrow.pixelInset = r;
			}
			r = ball.pixelInset;
			r.x = Screen.width - wid; //Balll Tool X position
			ball.pixelInset = r;
			if (dnB == 0) { //If ball is at default
				r = ball.pixelInset;
				r.y = 0; //Ball Tool Y position
				ball.pixelInset = r;
			}
			if (dnA == 2) { //If arrow is at the max position
				r = arrow.pixelInset;
				r.y = arrow.pixelInset.y + 150 * Time.deltaTime; //Transition Arrow backwards
				arrow.pixelInset = r;
				if (arrow.pixelInset.y > 0) dnA = 0;
			}
			if (dnB == 2) { //If ball is at the max position
				r = ball.pixelInset;
				r.y = ball.pixelInset.y + 150 * Time.deltaTime; //Transition Ball backwards
				ball.pixelInset = r;
				if (ball.pixelInset.y > 0) dnB = 0;
			}
			if (dnC == 2) { //If carpet is at the max position
				r = carpet.pixelInset;
				r.y = carpet.pixelInset.y + 150 * Time.deltaTime; //Transition Carpet backwards
				carpet.pixelInset = r;
				if (carpet.pixelInset.y > 0) dnC = 0;
			}
			if (dnD == 2) { //If tool selection GUI is at the max position
				r = guiDown.pixelInset;
				r.y = guiDown.pixelInset.y + 150 * Time.deltaTime; //Transition tool selection GUi back
				guiDown.pixelInset = r;
				if (guiDown.pixelInset.y > 0) dnD = 0;
			}
		}
		r = hHealthIn.pixelInset;
		r.width = healthH; //health length child
		hHealthIn.pixelInset = r;
		r = hHealthIn.pixelInset;
		r.height = ww / 20; //Health height
		hHealthIn.pixelInset = r;
		r = hHealthOut.pixelInset;
		r.width = ww; //health length parent
		hHealthOut.pixelInset = r;
		r = hHealthOut.pixelInset;
		r.height = ww / 20; //Health height
		hHealthOut.pixelInset = r;
		// Both bars share the same left edge, which centres the outer bar. The inner bar's width
		// healthH shrinks from that edge.
		float healthX = (Screen.width / 2) - (ww / 2); //Health X position
		r = hHealthOut.pixelInset;
		r.x = healthX;
		hHealthOut.pixelInset = r;
		r = hHealthIn.pixelInset;
		r.x = healthX;
		hHealthIn.pixelInset = r;
		int healthY = Screen.height / 4; //Health Y position
		r = hHealthOut.pixelInset;
		r.y = healthY;
		hHealthOut.pixelInset = r;
		r = hHealthIn.pixelInset;
		r.y = healthY;
		hHealthIn.pixelInset = r;
	}

	public virtual IEnumerator a()
	{
		// The icon is pushed 128 px below the bar for 4 seconds. Then dnA = 2 lets Update raise it
		// again, and throwing is enabled only after the wait.
		Rect r = arrow.pixelInset;
		r.y = -128;
		arrow.pixelInset = r;
		dnA = 1; //Arrow transition movemet
		yield return new WaitForSeconds(4); //Wait for 4 seconds
		dnA = 2; //Arrow transition movemet
		GameObject snd = (GameObject)Instantiate(reArrangeSnd, transform.position, transform.rotation); //Instantiate the rearrange sound
		Destroy(snd, 2); //Destroy the sound
		((arrowFly)arrows.GetComponent(typeof(arrowFly))).canThrow = true; //Arm2 is unlocked
	}

	/// <summary>
	/// This works like a() for the ball icon. It enables ballFly throwing after 4 seconds.
	/// </summary>
	public virtual IEnumerator b()
	{
		Rect r = ball.pixelInset;
		r.y = -128;
		ball.pixelInset = r;
		dnB = 1;
		yield return new WaitForSeconds(4);
		dnB = 2;
		GameObject snd = (GameObject)Instantiate(reArrangeSnd, transform.position, transform.rotation);
		Destroy(snd, 2);
		((ballFly)ballSwiper.GetComponent(typeof(ballFly))).canThrow = true;
	}

	/// <summary>
	/// This works like a() for the carpet icon, but the wait is 5 seconds before carpetFly throwing
	/// is enabled.
	/// </summary>
	public virtual IEnumerator c()
	{
		Rect r = carpet.pixelInset;
		r.y = -128;
		carpet.pixelInset = r;
		dnC = 1;
		yield return new WaitForSeconds(5);
		dnC = 2;
		GameObject snd = (GameObject)Instantiate(reArrangeSnd, transform.position, transform.rotation);
		Destroy(snd, 2);
		((carpetFly)carpetSwiper.GetComponent(typeof(carpetFly))).canThrow = true;
	}

	public virtual void cc()
	{
		lit.enabled = false;
	}

	public virtual void LateUpdate()
	{
		Rect r = hHealthIn.pixelInset;
		r.width = healthH;
		hHealthIn.pixelInset = r;
		// Negative health is clamped to 0 only after the width has been applied, so a negative
		// width can be drawn for one frame.
		if (healthH <= 0) healthH = 0;
		// The bar and the icons slide down at 55 px per second until the bar passes -175. lit is
		// not moved.
		if (villian && guiDown.pixelInset.y > -175) //If the toolselector gui is not yet off the screen
			{
				r = guiDown.pixelInset;
				r.y = guiDown.pixelInset.y - 55 * Time.deltaTime; //Transition tool selector gui
				guiDown.pixelInset = r;
				r = arrow.pixelInset;
				r.y = arrow.pixelInset.y - 55 * Time.deltaTime; //Transition arrow tool position
				arrow.pixelInset = r;
				r = ball.pixelInset;
				r.y = ball.pixelInset.y - 55 * Time.deltaTime; //Trasition ball tool position
				ball.pixelInset = r;
				r = carpet.pixelInset;
				r.y = carpet.pixelInset.y - 55 * Time.deltaTime; //Transition carpet tool position
				carpet.pixelInset = r;
				r = carpetX.pixelInset;
				r.y = carpetX.pixelInset.y - 55 * Time.deltaTime; //Transition carpetX trigger
				carpetX.pixelInset = r;
			}
	}

	/// <summary>
	/// Setting all four flags to 2 makes Update raise each element back up to its resting y = 0
	/// once villian is cleared.
	/// </summary>
	public virtual void reAlign3Tools()
	{
		villian = false;
		dnA = 2;
		dnB = 2;
		dnC = 2;
		dnD = 2;
	}

	public virtual void purchasedFun()
	{
	}

	/// <summary>
	/// The joystick is reset to -120 here so the slide-in in Update always starts from the same
	/// place.
	/// </summary>
	public virtual void vill()
	{
		villian = true;
		joyStkMov = true; //ReAlign joystick
		hitStkMov = true; //ReAlign hitbuttom
		Rect r = joyBg.pixelInset;
		r.x = -120;
		joyBg.pixelInset = r;
		r = joy.pixelInset;
		r.x = -120;
		joy.pixelInset = r;
		joyBg.enabled = true; //Enable joystick visibility
		joy.enabled = true; //Enable joystick buttom visibility
		hitTxr.enabled = true; //Enable hit buttom visibility
	}

	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(0f, 0f, www, www / 4), logo); //The logo GUI
		// Only a volume of exactly 1 counts as on. Any other value shows the off sprite, and
		// pressing it sets the volume to 1.
		if (AudioListener.volume == 1) //If volume is on
		{
			if (GUI.Button(new Rect(Screen.width - (www / 6), 0f, www / 6, www / 6), " ", sndOn)) AudioListener.volume = 0;
		}
		else
		{
			if (GUI.Button(new Rect(Screen.width - (www / 6), 0f, www / 6, www / 6), " ", sndOff)) AudioListener.volume = 1;
		}
		if (arm1Unlk) //If arm1Unlk is on
			GUI.DrawTexture(new Rect(Screen.width / 8, Screen.height / 8, Screen.width / 1.35f, Screen.width / 1), arm1); //The arm1 tool gui pic
		if (arm2Unlk) //If arm2Unlk is on
			GUI.DrawTexture(new Rect(Screen.width / 8, Screen.height / 8, Screen.width / 1.35f, Screen.width / 1), arm2); //The arm2 tool gui pic
		if (arm3Unlk) //If arm3Unlk is on
			GUI.DrawTexture(new Rect(Screen.width / 8, Screen.height / 8, Screen.width / 1.35f, Screen.width / 1), arm3); //The arm3 tool gui pic
		// Time.timeScale is forced to 0 on every GUI pass while any unlock image is shown.
		// Pressing Continue clears the flags and sets it back to 1.
		if (arm1Unlk || arm2Unlk || arm3Unlk) //If arm1Unlk or arm2Unlk or arm3Unlk or all of them are on
		{
			Time.timeScale = 0; //Pause the game
			if (GUI.Button(new Rect(Screen.width / 3, Screen.width / 1, Screen.width / 3, Screen.width / 3 / 3), " ", continu)) //Continue buttom
			{
				// arm1 turns on only the ball icon here, not its collider.
				if (arm1Unlk) { //If arms1Unlk is on
					ball.enabled = true; //Enabel ball tool visibility
				}
				if (arm2Unlk) { //If arms2Unlk is on
					arrow.enabled = true; //Enable arrow tool visibility
					((heroS)hero.GetComponent(typeof(heroS))).arm2.GetComponent<SphereCollider>().enabled = true; //Enable arrow tool hit detection
				}
				if (arm3Unlk) { //If arms3Unlk is on
					carpet.enabled = true; //Enable carpet tool visibility
					((heroS)hero.GetComponent(typeof(heroS))).arm3.GetComponent<SphereCollider>().enabled = true; //Enable carpet tool hit detection
				}
				arm1Unlk = false; //Disable arm1Unlk
				arm2Unlk = false; //Disable arm2Unlk
				arm3Unlk = false; //Disable arm3Unlk
				Time.timeScale = 1; //UnFreeze the game
			}
		}
	}
}
