// Engine stand-in: Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform). Destroyed objects compare equal to null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

public class Object {
	public string name;
	internal bool destroyed;

	internal static bool Dead (Object o) { return (object)o == null || o.destroyed; }
	public static bool operator == (Object a, Object b) { return Dead(a) && Dead(b) || (object)a == (object)b; }
	public static bool operator != (Object a, Object b) { return !(a == b); }
	public override bool Equals (object o) { return base.Equals(o); }
	public override int GetHashCode () { return base.GetHashCode(); }

	internal Object Copy () { return (Object)MemberwiseClone(); }

	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
		return Engine.Instantiate(original, position, rotation);
	}

	public static void Destroy (Object obj, float t = 0) { Engine.Destroy(obj, t); }
}

public class GameObject : Object {
	public string tag = "Untagged";
	public int layer;
	public bool activeSelf = true;
	internal bool prefab;
	internal List<Component> components = new List<Component>();

	public GameObject (string name) {
		this.name = name;
		AddComponent<Transform>();
		Engine.objects.Add(this);
	}

	public Transform transform { get { return (Transform)components[0]; } }
	public GameObject gameObject { get { return this; } }
	public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
	/// <summary>
	/// Only the flag changes here; Unity also runs OnEnable or OnDisable on the object's scripts.
	/// </summary>
	public void SetActive (bool value) { activeSelf = value; }

	public T AddComponent<T> () where T : Component, new() {
		T c = new T();
		c.gameObject = this;
		components.Add(c);
		return c;
	}

	public Component GetComponent (Type type) {
		foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
		return null;
	}

	public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }

	public void SendMessage (string methodName) { Engine.Send(this, methodName, null, true); }

	// This object's transform and those below it, parents first.
	internal List<Transform> GetComponentsInChildren () {
		List<Transform> list = new List<Transform> { transform };
		for (int i = 0; i < list.Count; i++) list.AddRange(list[i].children);
		return list;
	}

	public static GameObject Find (string name) {
		// Names are compared whole, so a path such as "a/b" matches nothing here, unlike Unity,
		// which follows it down the hierarchy.
		foreach (GameObject g in Engine.objects) if (!g.destroyed && g.name == name && g.activeInHierarchy) return g;
		return null;
	}

	public static GameObject[] FindGameObjectsWithTag (string tag) {
		// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		return Engine.objects.FindAll(g => !g.destroyed && g.tag == tag && g.activeInHierarchy).ToArray();
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }
	public string tag { get { return gameObject.tag; } }
	public Component GetComponent (Type type) { return gameObject.GetComponent(type); }
	public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
	public void SendMessage (string methodName) { gameObject.SendMessage(methodName); }
	// Lets a copy made by Instantiate take its own copy of any state it must not share.
	internal virtual void Cloned () { }
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	internal bool started;
	internal override void Cloned () { started = false; }

	public void Invoke (string methodName, float time) { Engine.invokes.Add(new Engine.Invoked { owner = this, method = methodName, due = Time.time + time, repeat = -1 }); }

	public void InvokeRepeating (string methodName, float time, float repeatRate) {
		Engine.invokes.Add(new Engine.Invoked { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });
	}

	public void CancelInvoke (string methodName) { Engine.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName); }

	public Coroutine StartCoroutine (IEnumerator routine) {
		Coroutine c = new Coroutine { owner = this, routine = routine };
		Engine.Step(c);
		return c;
	}
}

public class Transform : Component {
	Vector3 localPos;
	Quaternion localRot = Quaternion.identity;
	Vector3? euler;
	public Vector3 localScale = Vector3.one;
	Transform parentT;
	internal List<Transform> children = new List<Transform>();

	public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
	public Quaternion localRotation { get { return localRot; } set { localRot = value; euler = null; } }

	// Reads back exactly what was set, as the scripts compare it with 0 and 90.
	public Vector3 localEulerAngles {
		// Unity derives the angles from the rotation in the range 0 to 360, so a set -90 reads
		// back as 270 there but as -90 here.
		get { return euler ?? localRot.eulerAngles; }
		set { euler = value; localRot = Quaternion.Euler(value); }
	}

	internal Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }

	public Vector3 position {
		get { return parentT == null ? localPos : parentT.rotation * Vector3.Scale(parentT.lossyScale, localPos) + parentT.position; }
		set { localPos = parentT == null ? value : parentT.InverseTransformPoint(value); }
	}

	public Quaternion rotation {
		get { return parentT == null ? localRot : parentT.rotation * localRot; }
		set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
	}

	public Vector3 forward { get { return rotation * Vector3.forward; } }
	public Vector3 right { get { return rotation * Vector3.right; } }
	public Transform root { get { return parentT == null ? this : parentT.root; } }

	// Setting the parent keeps the world position and rotation.
	public Transform parent {
		get { return parentT; }
		set {
			Vector3 p = position; Quaternion r = rotation;
			if (parentT != null) parentT.children.Remove(this);
			parentT = value;
			if (value != null) value.children.Add(this);
			position = p; rotation = r;
			// A child put under a prefab is part of that prefab.
			if (value != null && value.gameObject.prefab) Engine.Prefab(gameObject);
		}
	}

	public void LookAt (Vector3 worldPosition) {
		if (worldPosition != position) rotation = Quaternion.LookRotation(worldPosition - position);
	}

	public void Translate (Vector3 translation) { position = position + rotation * translation; }

	public Vector3 InverseTransformPoint (Vector3 p) {
		Vector3 l = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
		return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
	}

	internal void SetParentRaw (Transform p) { parentT = p; children = new List<Transform>(); if (p != null) p.children.Add(this); }
}
}
