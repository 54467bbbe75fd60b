/*
 * Moves a drifting body in the main scene. Start gives it a slow launch along its local up axis
 * and a random spin. Each Update adds a weak pull toward the earth, pins the body to z = -0.01,
 * and then runs GravityEarth and GravityMoon to add extra pulls that depend on distance.
 * ExplosionAndDestroy is public; in this file it is the only code that spawns the explosion prefab
 * and removes the object. Both earth and moon must be assigned before the first Update.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/***********************
 * [Script name] AsteroidForMain_GR.
 * This script control ANY side materials in Main scene.
 * [Script description]::
 * 1. This Script pulls Objects by the gravity of the earth and the moon.
 * 
 * This script was finished in {2015. 06. 03}
 */

public class AsteroidForMain_GR : MonoBehaviour {

	
	
	Rigidbody m_rigidbody;

	public GameObject explosion;
	public Transform earth;
	public Transform moon;

	
	// Use this for initialization
	void Start () {
		
		// Cached here; Update and both gravity methods use it without a null check.
		m_rigidbody = GetComponent<Rigidbody>();
		m_rigidbody.velocity = transform.up * 1f;
		// insideUnitSphere has length at most 1, so the spin is at most 10 radians per second on
		// any axis mix.
		m_rigidbody.angularVelocity = UnityEngine.Random.insideUnitSphere * 10f;

	}
	
	public void ExplosionAndDestroy(){

		Instantiate(explosion, transform.position, transform.rotation);
		Destroy(gameObject,0.01f);
		
	}

    public void GravityEarth()
    {

        // The distance bands stack, so a closer body gets every pull from the wider bands as well.
        // For example, at distance 1.2 all four blocks below run. At 0.8 or less none of them
        // runs.
        if (Vector3.Distance(transform.position, earth.position) < 200f && Vector3.Distance(transform.position, earth.position) > 0.8f)
        {

            // Dividing the offset by its own length gives a unit direction, so this is a pull of
            // magnitude 1 toward the earth wherever the band applies.
            m_rigidbody.AddForce((earth.position - transform.position) * 1f / Vector3.Distance(transform.position, earth.position));

        }

        if (Vector3.Distance(transform.position, earth.position) < 3f && Vector3.Distance(transform.position, earth.position) > 0.8f)
        {

            m_rigidbody.AddForce((earth.position - transform.position) * 5f / Vector3.Distance(transform.position, earth.position));

        }

        if (Vector3.Distance(transform.position, earth.position) < 2f && Vector3.Distance(transform.position, earth.position) > 0.8f)
        {

            // Dividing and then multiplying by the same distance leaves the raw offset times 15.
            // This pull therefore grows with distance inside the band: 22.5 at 1.5 units and 30 at
            // 2.
            m_rigidbody.AddForce((earth.position - transform.position) * 15f / Vector3.Distance(transform.position, earth.position) * Vector3.Distance(transform.position, earth.position));

        }

        if (Vector3.Distance(transform.position, earth.position) < 1.5f && Vector3.Distance(transform.position, earth.position) > 0.8f)
        {

            m_rigidbody.AddForce((earth.position - transform.position) * 15f / Vector3.Distance(transform.position, earth.position) * Vector3.Distance(transform.position, earth.position));

        }

    }


    public void GravityMoon()
    {

        // The lower bound is tested against the earth distance, so this pull stops once the body
        // is within 0.8 of the earth.
        if (Vector3.Distance(transform.position, moon.position) < 6.4f && Vector3.Distance(transform.position, earth.position) > 0.8f)
        {

            // The offset is divided by distance squared, so the magnitude is 15·deltaTime/d. At d
            // = 3 that is 5·deltaTime.
            m_rigidbody.AddForce((moon.position - transform.position) * Time.deltaTime * 15f / (Vector3.Distance(transform.position, moon.position) * Vector3.Distance(transform.position, moon.position)) );

        }
        
    }
    


    void Update () {

		// This is the raw offset, not a direction, so farther bodies get a larger base pull. The
		// pull is also scaled by frame time.
		m_rigidbody.AddForce((earth.position - transform.position) * Time.deltaTime * 0.1f);

        Vector3 ObjPos = transform.position;
        // Depth is forced every frame, so physics cannot carry the body off the play plane.
        ObjPos.z = -0.01f;
        transform.position = ObjPos;


        Quaternion rot = transform.rotation;
        if (Mathf.Abs(rot.x) != 0 || Mathf.Abs(rot.y) != 0)
        {
            ObjPos.z = -0.01f;
        }




        GravityEarth();
        GravityMoon();
    }

	
}
