/*
 * Places a spawned hole at depth -0.05, drops it 0.06 to 0.12 units lower, and removes it after a
 * random 42 to 75 seconds.
 */
using UnityEngine;
using System;

public class ColonyBombHoleState_GR : MonoBehaviour {


	private float time;

	void Awake() {
		
		Vector3 pos = transform.position;
		pos.z = -0.05f;
		pos.y -= UnityEngine.Random.Range(0.06f,0.12f);
		transform.position = pos;

		time = UnityEngine.Random.Range(42f,75f);

		Destroy (gameObject,time);
		
		
	}

}
