/*
 * Runs the menus, pause, win and lose screens and the music for a level, drawing every screen in
 * OnGUI from a few shared flags. Start reads the scene number from the interScene object and the
 * count of unlocked levels from PlayerPrefs, and freezes time on scene 0. The flags titleBG,
 * bgTitleMapBoo, pause, about and winOrlose choose which full-screen texture and buttons OnGUI
 * draws. The blocks are independent, so more than one can draw in the same call, with later ones
 * on top. endOfLineFun and losed end a level by switching music and setting winOrlose, which keeps
 * time frozen until a level button loads a scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class controllerS : MonoBehaviour {

/// <summary>
/// Starts true so the title screen shows first; any title button clears it.
/// </summary>
public bool titleBG = true;

public bool android = false;



public int scene;
/// <summary>
/// Highest unlocked level, 1 to 3, kept under the bahubaliVar key; it sets how many level buttons
/// the map shows.
/// </summary>
public int wars;
/// <summary>
/// 0 means no about screen, 1 means it was opened from the title, and 2 means it was opened from
/// the pause menu; Back returns to the matching screen.
/// </summary>
public int about;
public Texture aboutTexture;

public Texture bgTitle;

public Texture bgTitleMap;

public bool bgTitleMapBoo;

public bool pause;

/// <summary>
/// 0 while playing, 1 after endOfLineFun, 2 after losed.
/// </summary>
public int winOrlose;

public Texture btnBg;

public GUIStyle SkinPlay;

public GUIStyle SkinRetry;

public GUIStyle SkinResume;

public GUIStyle SkinNext;

public GUIStyle SkinAbout;

public GUIStyle SkinBack;

public GUIStyle SkinMore;

public GameObject hero;

public GameObject points;

public GameObject interScene;


public AudioClip button;

public AudioClip menuSnd;
public AudioClip onChariotSnd;
public AudioClip ofChariotSnd;
public AudioClip endOfLineSnd;

private Transform myT;

public GUIStyle war1;

public GUIStyle war2;

public GUIStyle war3;

/// <summary>
/// Button width and height, recomputed on each OnGUI call from Screen.width.
/// </summary>
public float btW;
public float btH;

public GameObject admob;
public GameObject adcolony;
public GameObject chartboost;

void Start () {

	myT = GetComponent<Transform>();

	interScene = GameObject.Find ("interScene");

	scene = interScene.GetComponent<interSceneS>().scene;

	wars = PlayerPrefs.GetInt("bahubaliVar");

	 // GetInt returns 0 when the key is absent, so a first run stores 1 to unlock level one.
	 if (wars == 0){
	 	PlayerPrefs.SetInt("bahubaliVar", 1);
	 	wars = PlayerPrefs.GetInt("bahubaliVar");
	 	}

	points = GameObject.Find ("pointsInt");


	// On scene 0, time stays frozen until beginPlay sets the scale back to 1.
	if (scene == 0)

		Time.timeScale = 0;

	else
		Time.timeScale = 1;
	
	hero = GameObject.Find("hero");

	

	if (scene > 0){
		 adcolony = GameObject.Find ("BtnPlayVideoZone1");
		 admob = GameObject.Find("admob");

		 // Sends showBan to the admob object 8 seconds after a level starts.
		 Invoke ("admobBanner", 8);
	


		}
	
	
}


void admobBanner(){

admob.SendMessage ("showBan");

}



void showIntersti(){adcolony.SendMessage ("showAdcolny");}

/// <summary>
/// Calls showIntersti and sets winOrlose to 2, so OnGUI shows the level map with every unlocked
/// level, then switches the music to menuSnd.
/// </summary>
void losed(){

showIntersti();

winOrlose = 2;


GetComponent<AudioSource>().clip = menuSnd;

GetComponent<AudioSource>().Play();


	
}

void OnGUI (){

// Screen.width is an int, so both divisions are integer divisions: at 1280 wide, btW is 426 and
// btH is 142, and on a 720 high screen the top title button sits at 720 - 142 * 3.7 = 194.6.
btW = Screen.width/3;
btH = Screen.width/9;

if (titleBG){
GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), bgTitle);
	if (GUI.Button(new Rect(Screen.width - btW -10, Screen.height - btH*3.7f, btW, btH), " ", SkinPlay)){bgTitleMapBoo = true; titleBG = false; btn();}
	if (GUI.Button(new Rect(Screen.width - btW -10, Screen.height - btH*2.6f, btW, btH), " ", SkinAbout)){about = 1; titleBG = false; btn();}
	if (GUI.Button(new Rect(Screen.width - btW -10, Screen.height - btH*1.5f, btW, btH), " ", SkinMore))more();
	
	

}
if (bgTitleMapBoo){
GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), bgTitleMap);



// With only level one unlocked, its button starts play in the current scene through beginPlay
// instead of loading scene1.
if(wars == 1 && GUI.Button(new Rect(Screen.width/8 , Screen.height/6, Screen.width/4, Screen.width/4), " ", war1)){bgTitleMapBoo = false; beginPlay(); btn();}

if (wars == 2){
if (GUI.Button(new Rect(Screen.width/8 , Screen.height/6, Screen.width/4, Screen.width/4), " ", war1)){Application.LoadLevel ("scene1"); btn();}
if (GUI.Button(new Rect(Screen.width/1.6f , Screen.height/2.4f, Screen.width/4, Screen.width/4), " ", war2)){Application.LoadLevel ("scene2"); btn();}

}

if (wars == 3){
if (GUI.Button(new Rect(Screen.width/8 , Screen.height/6, Screen.width/4, Screen.width/4), " ", war1)){Application.LoadLevel ("scene1"); btn();}
if (GUI.Button(new Rect(Screen.width/1.6f , Screen.height/2.4f, Screen.width/4, Screen.width/4), " ", war2)){Application.LoadLevel ("scene2"); btn();}
if (GUI.Button(new Rect(Screen.width/8 , Screen.height/1.5f, Screen.width/4, Screen.width/4), " ", war3)){Application.LoadLevel ("scene3"); btn();}

}
}




	// Escape pauses only when the title screen is off, freezing time and lowering the volume; the
	// Resume button restores both.
	if (Input.GetKey(KeyCode.Escape) && titleBG == false){pause = true; Time.timeScale = 0; GetComponent<AudioSource>().volume = 0.25f;}

	if (pause && titleBG == false){
	if(about == 0)GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), bgTitle);
	if (about != 0)GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), aboutTexture);
		if (GUI.Button(new Rect(Screen.width - btW -10, Screen.height - btH*3.7f, btW, btH), " ", SkinResume)){pause = false; GetComponent<AudioSource>().volume = 1; Time.timeScale = 1; btn();}
		if (GUI.Button(new Rect(Screen.width - btW -10, Screen.height - btH*2.6f, btW, btH), " ", SkinAbout)){about = 2; pause = false;}
		if (GUI.Button(new Rect(Screen.width - btW -10, Screen.height - btH*1.5f, btW, btH), " ", SkinMore))more();
		

		}
		
		if (about == 1){
			GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), aboutTexture);
			if (GUI.Button(new Rect(Screen.width - btW -10, Screen.height - btH -10, btW, btH), " ", SkinBack)){about = 0; titleBG = true;}
		}
		
		if (about == 2){
		GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), aboutTexture);
			if (GUI.Button(new Rect(Screen.width - btW -10, Screen.height - btH -10, btW, btH), " ", SkinBack)){about = 0; pause = true;}
		}



	// Win screen: time is frozen again on every OnGUI call. Only the newest level's button saves
	// the current points under pointsStored before loading that level.
	if (winOrlose == 1){
	GetComponent<AudioSource>().volume = 0.5f;
		Time.timeScale = 0;
		GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), bgTitleMap);

		if (wars == 2){
if (GUI.Button(new Rect(Screen.width/8 , Screen.height/6, Screen.width/4, Screen.width/4), " ", war1)){Application.LoadLevel ("scene1"); btn();}
if (GUI.Button(new Rect(Screen.width/1.6f , Screen.height/2.4f, Screen.width/4, Screen.width/4), " ", war2)){
		PlayerPrefs.SetInt("pointsStored", points.GetComponent<pointsS>().points); Application.LoadLevel ("scene2"); btn();}
}
if (wars == 3){
if (GUI.Button(new Rect(Screen.width/8 , Screen.height/6, Screen.width/4, Screen.width/4), " ", war1)){Application.LoadLevel ("scene1"); btn();}
if (GUI.Button(new Rect(Screen.width/1.6f , Screen.height/2.4f, Screen.width/4, Screen.width/4), " ", war2)){ Application.LoadLevel ("scene2"); btn();}
if (GUI.Button(new Rect(Screen.width/8 , Screen.height/1.5f, Screen.width/4, Screen.width/4), " ", war3)){
		PlayerPrefs.SetInt("pointsStored", points.GetComponent<pointsS>().points); Application.LoadLevel ("scene3"); btn();}
}
		}

		// Lose screen: the same map, but every unlocked level reloads without saving points.
		if (winOrlose == 2){
		GetComponent<AudioSource>().volume = 0.5f;
		Time.timeScale = 0;

		
		GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), bgTitleMap);

if (wars == 1 && GUI.Button(new Rect(Screen.width/8 , Screen.height/6, Screen.width/4, Screen.width/4), " ", war1)){Application.LoadLevel ("scene1"); btn();}

if (wars == 2){
if (GUI.Button(new Rect(Screen.width/8 , Screen.height/6, Screen.width/4, Screen.width/4), " ", war1)){Application.LoadLevel ("scene1"); btn();}
if (GUI.Button(new Rect(Screen.width/1.6f , Screen.height/2.4f, Screen.width/4, Screen.width/4), " ", war2)){Application.LoadLevel ("scene2"); btn();}

}

if (wars == 3){
if (GUI.Button(new Rect(Screen.width/8 , Screen.height/6, Screen.width/4, Screen.width/4), " ", war1)){Application.LoadLevel ("scene1"); btn();}
if (GUI.Button(new Rect(Screen.width/1.6f , Screen.height/2.4f, Screen.width/4, Screen.width/4), " ", war2)){Application.LoadLevel ("scene2"); btn();}
if (GUI.Button(new Rect(Screen.width/8 , Screen.height/1.5f, Screen.width/4, Screen.width/4), " ", war3)){Application.LoadLevel ("scene3"); btn();}

}

	}


}


/// <summary>
/// Finds the object named add and destroys it.
/// </summary>
void cleanCache(){

GameObject add = GameObject.Find ("add");
Destroy(add);
}

/// <summary>
/// Unlocks the next level: finishing scene 1 raises the stored count to 2 without lowering a 3, and
/// any scene from 2 up stores 3. After endOfLineSnd has played for 5 seconds, it calls
/// showIntersti, opens the win screen and starts the menu music.
/// </summary>
IEnumerator endOfLineFun (){
	
if (scene == 1 && PlayerPrefs.GetInt("bahubaliVar") < 2)	PlayerPrefs.SetInt("bahubaliVar", 2);

if (scene >= 2) PlayerPrefs.SetInt("bahubaliVar", 3);
wars = PlayerPrefs.GetInt("bahubaliVar");

GetComponent<AudioSource>().clip = endOfLineSnd;
GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (5);

		showIntersti();

		winOrlose = 1;

		GetComponent<AudioSource>().clip = menuSnd;
		GetComponent<AudioSource>().Play();
	
}







void onChariotSndFun (){

GetComponent<AudioSource>().clip = onChariotSnd;
	GetComponent<AudioSource>().Play();
	
}

void offChariotSndFun (){

GetComponent<AudioSource>().clip = ofChariotSnd;
	GetComponent<AudioSource>().Play();
	
}



/// <summary>
/// PlayClipAtPoint plays the click apart from this object's AudioSource, so the current clip is not
/// replaced.
/// </summary>
void btn (){
	AudioSource.PlayClipAtPoint(button, myT.position);


}

/// <summary>
/// Starts play without loading a scene: hides the title, unfreezes time and plays ofChariotSnd.
/// </summary>
void beginPlay(){
		titleBG = false;
		Time.timeScale = 1;
		
			GetComponent<AudioSource>().clip = ofChariotSnd;
			GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Plays the click, then opens one of two store pages, chosen by the android flag.
	/// </summary>
	void more (){
	btn();
	if (!android) Application.OpenURL("http://games.example/flash");

	else Application.OpenURL("https://store.example/more");
}
}
