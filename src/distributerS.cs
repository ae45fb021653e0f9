/*
 * Fills a level around the hero. Start reads the scene number, scatters rock pairs along both
 * sides of the track, and schedules repeating enemy waves; outside scene 0 it also schedules
 * health pickups, and both rates depend on the scene. Waves and pickups are placed from the hero's
 * current transform, so they appear ahead of it. monsterF, villianF and newChariot place fixed
 * boss, health and chariot objects when they are called.
 */
using UnityEngine;

[System.Serializable]
public class distributerS : MonoBehaviour {

private GameObject container;
public GameObject enemy;

public GameObject chariot;
public GameObject monster;
public GameObject villian;

private float spawnX, spawnY, spawnZ;
private Vector3 spawnPos;
private GameObject a11;
private int placed;

public GameObject rock;
public GameObject hero;
public Transform hT;
public GameObject health;
public GameObject arrows;



public GameObject interScene;
public int scene;

private int noofRocks;
private int rockArea;
private int hIntervels;

public int ee;
public float yyy;
public float zzz;
public float sss;

void Start () {

container = GameObject.Find("container");

interScene = GameObject.Find ("interScene");

scene = interScene.GetComponent<interSceneS>().scene;

hero = GameObject.Find("hero");
hT = hero.transform;

	// Later scenes spawn waves faster and health less often: every 4.5, 4.3 or 4.1 seconds for
	// waves, against 25, 30 or 35 for health.
	if (scene == 1){
	InvokeRepeating("ene", 0, 4.5f);
	hIntervels = 25;
	}

	if (scene == 2){
	InvokeRepeating("ene", 0, 4.3f);
	hIntervels = 30;
	}

	if (scene == 3){
	InvokeRepeating("ene", 0, 4.1f); 
	hIntervels = 35;
	}

	if (scene != 0)InvokeRepeating ("health4hero", 3, hIntervels);

	rocksSides();
}



void ene () { 

placed = 0;
int tries = 0;
// A wave places 15 enemies. A blocked spot is retried without counting, up to 150 tries in all, so
// a spawn area that stays full ends the wave early.
while (placed < 15 && tries++ < 150){
// A candidate spot lies within 4 units of the hero sideways and 15 to 30 units ahead. The overlap
// test runs at height 3, and then the enemy is dropped to the ground and parented to container.
spawnX = Random.Range((hT.position.x - 4), (hT.position.x + 4)); 
spawnY = 3; 
spawnZ = Random.Range((hT.position.z + 15), (hT.position.z + 30)); 
spawnPos = new Vector3(spawnX, spawnY, spawnZ); 

Collider[] hitColliders = Physics.OverlapSphere(spawnPos, 1.25f);
if (hitColliders.Length == 0){

// Turned 180 degrees so it faces along negative z, back toward the hero.
GameObject newEnemy = (GameObject)Instantiate(enemy, spawnPos, Quaternion.Euler (0, 180, 0) ); 
 Vector3 v = newEnemy.transform.position; v.y = 0; newEnemy.transform.position = v; newEnemy.transform.parent = container.transform; 
// ee counts every enemy placed across all waves.
ee++;
} else { placed--;} 
placed++;
}
} 

void monsterF(){

// Stops the timed pickups; scenes 2 and 3 place two fixed pickups instead.
CancelInvoke("health4hero");

if (scene == 2){

Instantiate(monster, new Vector3(0, 0, 595), Quaternion.Euler (0, 180, 0)); 
Instantiate(health, new Vector3(4, 0, 595), Quaternion.Euler (0, 0, 0)); 
Instantiate(health, new Vector3(-4, 0, 595), Quaternion.Euler (0, 0, 0)); 

}

	if (scene == 3){

Instantiate(monster, new Vector3(0, 3.75f, 881.5f), Quaternion.Euler (0, 180, 0)); 
Instantiate(health, new Vector3(4, 0, 395), Quaternion.Euler (0, 0, 0)); 
Instantiate(health, new Vector3(-4, 0, 395), Quaternion.Euler (0, 0, 0)); 

	}
}

void villianF(){

Instantiate(villian, new Vector3(0 , 14.63f, 968), Quaternion.Euler (0, 180, 0)); 
Instantiate(health, new Vector3(-9, 14.63f, 975), Quaternion.Euler (0, 0, 0)); 
Instantiate(health, new Vector3(9, 14.63f, 975), Quaternion.Euler (0, 0, 0)); 
}

/// <summary>
/// Scene 3 places 300 pairs over 1200 units and other scenes place 100 over 400, the same average
/// of one pair per 4 units. Each pair mirrors one rock at x -15 and one at x 15 with the same z,
/// turn and scale, the scale being between 0.1 and 0.9.
/// </summary>
void rocksSides(){

if (scene != 3){
noofRocks = 100;

rockArea = 400;
} else { noofRocks = 300;
rockArea = 1200;
}




for (int i = 0; i < noofRocks; i++){
float z = Random.Range(transform.position.z, transform.position.z + rockArea);

int rotY = Random.Range (0, 360);

float scale = Random.Range (0.1f, 0.9f);

GameObject a = (GameObject)Instantiate (rock, new Vector3(-15, 0, z), Quaternion.Euler (0, rotY, 0)); 
a.transform.parent = container.transform; 


GameObject b = (GameObject)Instantiate (rock, new Vector3(15, 0, z), Quaternion.Euler (0, rotY, 0));
b.transform.parent = container.transform; 

a.transform.localScale = new Vector3(scale, scale, scale);
b.transform.localScale = new Vector3(scale, scale, scale);

} 
}

void health4hero(){
// No pickup spawns while the hero's villian flag is set; otherwise one appears 9 units ahead,
// within 1 unit sideways, and is marked with oneTimeH.
bool villianMode = hero.GetComponent<heroS>().villian;


float hX = Random.Range(hT.position.x - 1, hT.position.x + 1);
float hY = 0;

Vector3 hP = new Vector3(hX, hY, hT.position.z + 9);
if (villianMode == false){
GameObject h = (GameObject)Instantiate (health, hP, transform.rotation);
h.GetComponent<healthGeneratorS>().oneTimeH= true;


}
}

void newChariot(){
// Spawned on the centre line, 50 units ahead of the hero.
Instantiate(chariot, new Vector3(0, 0, hT.position.z + 50), Quaternion.Euler(0, 0, 0));


}




void s3Health (){




}
}
