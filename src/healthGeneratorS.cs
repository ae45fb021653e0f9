using System;
using UnityEngine;

[Serializable]
public class healthGeneratorS : MonoBehaviour
{
	public bool oneTimeH = false;
    public GameObject hero = null;
	
		public virtual void Start()
	{
			// The first check runs after 1 second and then every 3 seconds, so a passed pickup can
			// stay alive for up to 3 seconds.
			InvokeRepeating("rare", 1, 3); //Invoke rare void
			hero = GameObject.Find("hero"); //Find the hero GO
	}
	
		public virtual void rare()
	{
			if (oneTimeH == false) //If oneTimeH is off
			{
				// By default the object is removed once it is more than 1 unit behind the hero on
				// z. With oneTimeH set, the margin is 20 units.
				if (transform.localPosition.z < hero.transform.localPosition.z - 1) Destroy(gameObject); //If the objest is behind the hero destroy the objest
			}
			else if (transform.localPosition.z < hero.transform.localPosition.z - 20) Destroy(gameObject); //If the objest is behind the hero destroy the objest
	}
}
