using UnityEngine;

[System.Serializable]
public class chariot : MonoBehaviour {

	// Set by heroS when the hero mounts; enemyA reads it before it lets a hold take an enemy.
	public bool runChariot;
	public float speed = 2;

	public virtual void  Update (){

		// A running chariot rolls on along its own forward axis, carrying the hero on its seat.
		if (runChariot) transform.Translate(Vector3.forward * speed * Time.deltaTime);

	}

}
