/*
 * Drives one enemy that walks forward toward the hero, halts when close and then, while standing,
 * repeatedly draws a random number that picks an attack, a sidestep or a pause. A set of shared
 * flags (walking, standing, attacking1/2, dying, canMov, closed1) decides what FixedUpdate, Update
 * and LateUpdate do each frame. Animation-end methods put the enemy back to standing, and trigger
 * hits either start the death state, pin the enemy to a chariot hold or remove it. Start must find
 * objects named hero, pointsInt and interScene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class enemyA : MonoBehaviour {
	private Transform myT;
	private Transform hT;
	
	public float dist;
	public GameObject hero;
	public float runSpd;
	public bool canLook;
	
	public bool canMov;
	public GameObject toFollow;
	public bool closed1;
	public GameObject holdR;
	public GameObject holdL;
	public GameObject carpetCur;

	public bool chariotFull;
	
	public bool standing;
	public bool walking;
	public bool attacking1;
	public bool attacking2;
	public bool dying;
	public float rdm;
	public int rdmNo;
	
	
	public  bool iam4hero;
	
	public GameObject deadSnd1;
	public GameObject deadSnd2;
	public GameObject sword;
	public GameObject blood;
	public GameObject pointsInt;
	private GameObject interScene;
	public int scene;
	
	public  Rigidbody myRigid;
	public  Animation myAni;
	
	public virtual IEnumerator Start(){ 
	myT = transform;
	pointsInt = GameObject.Find("pointsInt");
	
	
	hero = GameObject.Find("hero");
	hT = hero.transform;
	
	canLook= true;
	canMov= true;
	iam4hero= true;
	
	walking= true;
	GetComponent<Animation>().Play("walk");
	myRigid = GetComponent<Rigidbody>();
	myAni = GetComponent<Animation>();
	// interScene is looked up one frame later, so scene stays 0 for the first frame and
	// LateUpdate's scene branch is skipped until then.
	yield return new WaitForEndOfFrame();
	interScene = GameObject.Find("interScene");
	scene = ((interSceneS)interScene.GetComponent(typeof(interSceneS))).scene;
}
		
	public virtual void FixedUpdate(){
		if(canMov== true && walking == true){
		// Moves runSpd units per second along the facing direction, and only while walking and not
		// pinned.
		myRigid.MovePosition(myT.position + myT.forward * runSpd * Time.deltaTime);
	}
} 

	public virtual void die4mCataBall(){
		standing= false;
		walking= false;
		myAni.Play("dead");
		iam4hero= false;
		myRigid.freezeRotation= true;
		// The object is removed one second after the dead clip starts.
		Destroy(gameObject,1);
	}
		
	public virtual void Update(){
		if(iam4hero==true){
	  	dist = Vector3.Distance(hT.position,myT.position);
	  	
       
		// The enemy turns toward the hero only within 2 units, and never once some hold is marked
		// full.
		if(canLook==true && dist < 2 && !chariotFull){
		myT.LookAt(hT.position);
		}
		
	
		
		
		
		// Within 0.65 units walking stops, so FixedUpdate no longer moves it and the stand loop
		// below takes over.
		if(dist < 0.65f && walking == true){
			
		
		walking= false;
		standing= true;
	}
	
	
		}
		
		if(standing== true){
		myAni.Play("stand");
		rdm+=Time.deltaTime;
		if(rdm> 0.4f){
		// Every 0.4 s an integer from 1 to 7 is drawn: 1 or 2 attack (2 in 7), 3 uses attack2, 4
		// and 5 sidestep at 1 unit/s, 6 stops and 7 does nothing. rdmNo keeps its value between
		// draws, so its choice is applied again each standing frame until the next draw.
		rdmNo=  UnityEngine.Random.Range(1,8);
		rdm=0;
		
		}
		
		if(rdmNo==1||rdmNo==2){
		standing= false;
		attacking1= true;
		
		myAni.Play("attack");
		((BoxCollider)sword.GetComponent(typeof(BoxCollider))).enabled= true;
		
		}
		if(rdmNo==3){
		standing= false;
		attacking2= true;
		
		myAni.Play("attack2");
		((BoxCollider)sword.GetComponent(typeof(BoxCollider))).enabled= true;
		
		}
		
		
		if(rdmNo==4){
		
		myRigid.velocity=  myT.right*1;
		}
		if(rdmNo==5){
		myRigid.velocity=  myT.right*-1;
		}
		
		if(rdmNo==6 ){
		myRigid.velocity=  Vector3.zero;
		}
		
		
		}
		
		
		if(canMov==false && closed1== true && dying== false){
		
		// While pinned, the enemy is snapped to its hold's position every frame.
		myT.position =  toFollow.transform.position;
		}
		if(dying== true){
		Quaternion rotX = myT.localRotation;
		rotX.x= 0;
		myT.localRotation = rotX;
		Quaternion rotZ = myT.localRotation;
		rotZ.z= 0;
		myT.localRotation = rotZ;
		}
		
		}
		public virtual void LateUpdate(){
		// Keeps the enemy from sinking below y = 0 and zeroes pitch and roll every frame so it
		// stays upright.
		if(myT.position.y < 0){
		Vector3 pos = myT.position;
		pos.y= 0;
		myT.position = pos;
		}
		
		Vector3 angX = myT.localEulerAngles;
		angX.x= 0;
		myT.localEulerAngles = angX;
		Vector3 angZ = myT.localEulerAngles;
		angZ.z= 0;
		myT.localEulerAngles = angZ;
		
		
		if(scene >0){
		// Example: hero at local z 10 turns the enemy around below 9.75 and destroys it below
		// 9.25.
		if(myT.localPosition.z <  hT.localPosition.z -0.25f){
		Vector3 angY = myT.localEulerAngles;
		angY.y= 180;
		myT.localEulerAngles = angY;
		standing= false;
		walking= true;
		myAni.Play("stand");
		}
		if(myT.localPosition.z <  hT.localPosition.z -0.75f){
		Destroy(gameObject);
		
		}
		
		}
		
		}
		
		
		/// <summary>
		/// Called by an event at the end of the death animation. It restores any hold it occupied to
		/// upright with a small collider, then awards one point.
		/// </summary>
		public virtual void deadEnd(){
		if(holdR!= null){
		Vector3 angR = holdR.transform.localEulerAngles;
		angR.x = 0;
		holdR.transform.localEulerAngles = angR;
		((CapsuleCollider)holdR.GetComponent(typeof(CapsuleCollider))).radius= 0.5f;
		((CapsuleCollider)holdR.GetComponent(typeof(CapsuleCollider))).height= 1.5f;
		}
		if(holdL!= null){
		Vector3 angL = holdL.transform.localEulerAngles;
		angL.x = 0;
		holdL.transform.localEulerAngles = angL;
		((CapsuleCollider)holdL.GetComponent(typeof(CapsuleCollider))).radius= 0.5f;
		((CapsuleCollider)holdL.GetComponent(typeof(CapsuleCollider))).height= 1.5f;
		}
		
		((pointsS)pointsInt.GetComponent(typeof(pointsS))).points += 1;
		Destroy(gameObject);
		}
		
		/// <summary>
		/// Puts the enemy back into the stand loop and disables the sword collider, unless a death
		/// has already begun.
		/// </summary>
		public virtual void attackEnd(){
		if(dying==false){
		standing= true;
		attacking1= false;
		((BoxCollider)sword.GetComponent(typeof(BoxCollider))).enabled= false;
		
		}
		
		
		}
		
		public virtual void attack2End(){
		if(dying==false){
		standing= true;
		attacking2= false;
		((BoxCollider)sword.GetComponent(typeof(BoxCollider))).enabled= false;
		
		
		}
		
		}
		
	/// <summary>
	/// The checks below are separate ifs, so one collider can match more than one of them.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider other) {
		if(other.gameObject.name=="ballR" || other.gameObject.name=="ballL"){
		myT.LookAt(hT.position);
		// A ball hit pushes the enemy along the ball's right axis at 5 units/s.
		myRigid.velocity= other.transform.right * 5;
		walking= false;
		standing=false;
		dying= true;
		myAni.Play("dead");
		
		}
		if(other.gameObject.name== "blades" ){
		myT.LookAt(other.transform.position);
		myRigid.velocity= myT.forward * -15;
		// Blades push it back at 15 units/s and remove both of its colliders.
		Destroy(GetComponent(typeof(BoxCollider)));
		walking= false;
		standing=false;
		dying= true;
		myAni.Play("dead");
		Destroy(GetComponent(typeof(CapsuleCollider)));
		
		}
		
		
		if(other.gameObject.name=="cloth(Clone)"){
		canMov= false;
		myRigid.isKinematic= true;
		((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).radius= 0.3f;
		// The wait suspends this call, and after it the remaining checks below still run for the
		// same collider.
		yield return new WaitForSeconds(1);
		Destroy(gameObject);
		
		}
		
		
	
		
		if(other.gameObject.tag=="arrowH"){
		walking= false;
		standing=false;
		dying= true;
		myAni.Play("dead");
		
		}
		
		
		
		
		if(other.gameObject.name=="holdR" ) {
		// Only an upright hold (x angle 0) on a running chariot can capture the enemy.
		if(other.transform.localEulerAngles.x== 0 && ((chariot)other.transform.parent.GetComponent(typeof(chariot))).runChariot== true){
				
		 
		
		canMov= false;
		closed1= true;
		toFollow=  other.gameObject;
		
		
		Destroy(GetComponent(typeof(CapsuleCollider)));
		
		myRigid.freezeRotation= true;
		canLook= false;
		
		
		
		Vector3 myAngX = myT.localEulerAngles;
		myAngX.x= 0;
		myT.localEulerAngles = myAngX;
		Vector3 myAngY = myT.localEulerAngles;
		myAngY.y= 225;
		myT.localEulerAngles = myAngY;
		Vector3 holdAng = other.transform.localEulerAngles;
		holdAng.x= 90;
		// Tipping the hold to 90 degrees with a larger collider marks it occupied, and deadEnd
		// restores it.
		other.transform.localEulerAngles = holdAng;
		((CapsuleCollider)other.GetComponent(typeof(CapsuleCollider))).radius= 1;
		((CapsuleCollider)other.GetComponent(typeof(CapsuleCollider))).height= 7;
		
		
		holdR= other.gameObject;
		}}
		
		
		if(other.gameObject.name=="holdL" ) {
		if(other.transform.localEulerAngles.x== 0 && ((chariot)other.transform.parent.GetComponent(typeof(chariot))).runChariot== true){
				
		
		canMov= false;
		closed1= true;
		toFollow=  other.gameObject;
		
		
		Destroy(GetComponent(typeof(CapsuleCollider)));
		
		myRigid.freezeRotation= true;
		canLook= false;
		
		
		
		Vector3 myAngX = myT.localEulerAngles;
		myAngX.x= 0;
		myT.localEulerAngles = myAngX;
		Vector3 myAngY = myT.localEulerAngles;
		myAngY.y= 135;
		myT.localEulerAngles = myAngY;
		Vector3 holdAng = other.transform.localEulerAngles;
		holdAng.x= 90;
		other.transform.localEulerAngles = holdAng;
		((CapsuleCollider)other.GetComponent(typeof(CapsuleCollider))).radius= 1;
		((CapsuleCollider)other.GetComponent(typeof(CapsuleCollider))).height= 7;
		
		
		holdL= other.gameObject;
		}}
		
		// A hold just tipped above also matches here, so capturing an enemy sets chariotFull in
		// the same call.
		if(other.transform.localEulerAngles.x== 90){
		chariotFull= true;
		
		
		}
			
		if(other.gameObject.name=="swordHero"){
		walking= false;
		standing=false;
		dying= true;
		myAni.Play("dead");
		// A pinned enemy also loses its box collider and rigidbody.
		if(closed1== true){
		Destroy(GetComponent(typeof(BoxCollider)));
		Destroy(GetComponent(typeof(Rigidbody)));
		}
		Instantiate(blood,myT.position,myT.rotation);
		// Range(0, 2) returns 0 or 1, so each of the two death sounds has even odds, and each
		// lasts 1 s.
		if(UnityEngine.Random.Range(0,2)==1){
		GameObject dsound= (GameObject)Instantiate(deadSnd1,myT.position,myT.rotation);
		Destroy(dsound,1);
		}
		else{
		GameObject dsound2= (GameObject)Instantiate(deadSnd2,myT.position,myT.rotation);
		Destroy(dsound2,1);
		}
		
		}
		if(other.gameObject.name=="restricted"){
		
		Destroy(gameObject);
		}		
		
		}
		
		
	
		public virtual void Main () {
		// Speeds below 1 slow the clips, e.g. dead at 0.2 takes five times its normal length.
		GetComponent<Animation>()["stand"].speed = 0.4f;
		GetComponent<Animation>()["dead"].speed = 0.2f;
		GetComponent<Animation>()["walk"].speed = 0.3f;
		GetComponent<Animation>()["attack"].speed = 0.4f;
		GetComponent<Animation>()["attack2"].speed = 0.4f;
	}
}
