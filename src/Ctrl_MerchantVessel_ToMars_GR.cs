/*
 * Flies a merchant vessel to Mars at 3 units per second. It turns one degree per frame toward Mars
 * while Mars's signal_IsRebel is 0, and toward Earth while it is 1. It is removed within 0.4 units
 * of either body, with no payout.
 */
using UnityEngine;

public class Ctrl_MerchantVessel_ToMars_GR : MonoBehaviour
{
	private Rigidbody m_rigidbody;
	public Transform pointLeft;
	public Transform pointRight;
	private Transform earth, mars;
	private Ctrl_Mars_GR mars2;
	private MissionManager_GR missionManager;

	void Start()
	{
		m_rigidbody = gameObject.GetComponent<Rigidbody>();
		earth = GameObject.Find("Earth_GR").GetComponent<Transform>();
		mars = GameObject.Find("Mars_GR").GetComponent<Transform>();
		mars2 = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
		missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
	}

	void GuideToDestination()
	{
		if (mars2.signal_IsRebel == 0)
		{
			if (Vector3.Distance(mars.position, pointLeft.position) > Vector3.Distance(mars.position, pointRight.position))
			{
				transform.Rotate(0, 0, -1);
			}

			if (Vector3.Distance(mars.position, pointLeft.position) < Vector3.Distance(mars.position, pointRight.position))
			{
				transform.Rotate(0, 0, 1);
			}
		}


		// Any value other than 0 or 1 leaves the heading unchanged. Both branches turn -1 degree
		// when the target is nearer pointRight and +1 when it is nearer pointLeft.
		if (mars2.signal_IsRebel == 1)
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

		if (Vector3.Distance(mars.position, transform.position) < 0.4f)
		{
			Destroy(gameObject);
		}
		if (Vector3.Distance(earth.position, transform.position) < 0.4f)
		{
			Destroy(gameObject);
		}

	}
}
