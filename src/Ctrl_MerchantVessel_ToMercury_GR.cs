/*
 * Flies a merchant vessel to Mercury at 3 units per second. It turns one degree per frame toward
 * Mercury while Mercury's signal_IsRebel is 0, and toward Earth while it is 1. It is removed near
 * either body.
 */
using UnityEngine;

public class Ctrl_MerchantVessel_ToMercury_GR : MonoBehaviour
{
	private Rigidbody m_rigidbody;
	public Transform pointLeft;
	public Transform pointRight;
	private Transform mercury, earth;
	private Ctrl_Mercury_GR mercury2;
	private MissionManager_GR missionManager;

	void Start()
	{
		m_rigidbody = gameObject.GetComponent<Rigidbody>();
		mercury = GameObject.Find("Mercury_GR").GetComponent<Transform>();
		earth = GameObject.Find("Earth_GR").GetComponent<Transform>();
		mercury2 = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();
		missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
	}

	void GuideToDestination()
	{
		if (mercury2.signal_IsRebel == 0)
		{
			if (Vector3.Distance(mercury.position, pointLeft.position) > Vector3.Distance(mercury.position, pointRight.position))
			{
				transform.Rotate(0, 0, -1);
			}

			if (Vector3.Distance(mercury.position, pointLeft.position) < Vector3.Distance(mercury.position, pointRight.position))
			{
				transform.Rotate(0, 0, 1);
			}
		}

		// A value other than 0 or 1 matches neither branch, so the heading is left unchanged.
		if (mercury2.signal_IsRebel == 1)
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

		if (missionManager.missionEnded == 0)
		{
			m_rigidbody.velocity = transform.up * (3f);
		}

		if (Vector3.Distance(mercury.position, transform.position) < 0.4f)
		{
			Destroy(gameObject);
		}
		// Reaching Earth also removes the ship, so a vessel turned back by the rebel signal ends
		// there. Neither arrival changes any fund.
		if (Vector3.Distance(earth.position, transform.position) < 0.4f)
		{
			Destroy(gameObject);
		}

	}
}
