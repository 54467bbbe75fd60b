/*
 * Flies a merchant vessel to Venus at 3 units per second. It turns one degree per frame toward
 * Venus while Venus's signal_IsRebel is 0, and toward Earth while it is 1. It is removed within
 * 0.4 units of either body.
 */
using UnityEngine;

public class Ctrl_MerchantVessel_ToVenus_GR : MonoBehaviour
{
	private Rigidbody m_rigidbody;
	public Transform pointLeft;
	public Transform pointRight;
	private Transform venus, earth;
	private Ctrl_Venus_GR venus2;
	private MissionManager_GR missionManager;

	void Start()
	{
		m_rigidbody = gameObject.GetComponent<Rigidbody>();
		venus = GameObject.Find("Venus_GR").GetComponent<Transform>();
		earth = GameObject.Find("Earth_GR").GetComponent<Transform>();
		venus2 = GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
		missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
	}

	void GuideToDestination()
	{
		if (venus2.signal_IsRebel == 0)
		{
			if (Vector3.Distance(venus.position, pointLeft.position) > Vector3.Distance(venus.position, pointRight.position))
			{
				transform.Rotate(0, 0, -1);
			}

			if (Vector3.Distance(venus.position, pointLeft.position) < Vector3.Distance(venus.position, pointRight.position))
			{
				transform.Rotate(0, 0, 1);
			}
		}

		// A tie between the two marker distances leaves the heading unchanged, and any flag value
		// other than 0 or 1 skips steering.
		if (venus2.signal_IsRebel == 1)
		{
			if (Vector3.Distance(earth.position, pointLeft.position) > Vector3.Distance(earth.position, pointRight.position))
			{
				transform.Rotate(0, 0, -1);
			}

			if (Vector3.Distance(earth.position, pointLeft.position) < Vector3.Distance(earth.position, pointRight.position))
			{
				transform.Rotate(0, 0, 1);
			}

		}
	}

	void Update()
	{
		GuideToDestination();

		// Velocity is reset along the up axis each frame, so each turn changes course at once.
		// After missionEnded becomes nonzero it is no longer set.
		if (missionManager.missionEnded == 0)
		{
			m_rigidbody.velocity = transform.up * (3f);
		}

		if (Vector3.Distance(venus.position, transform.position) < 0.4f)
		{
			Destroy(gameObject);
		}
		if (Vector3.Distance(earth.position, transform.position) < 0.4f)
		{
			Destroy(gameObject);
		}

	}
}
