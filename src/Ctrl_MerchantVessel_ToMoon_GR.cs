/*
 * Flies a merchant vessel to the Moon at 3 units per second. It turns one degree per frame toward
 * the Moon while the Moon's signal_IsRebel is 0, and toward Earth while it is 1. It is removed
 * within 0.4 units of either body.
 */
using UnityEngine;

public class Ctrl_MerchantVessel_ToMoon_GR : MonoBehaviour
{
	private Rigidbody m_rigidbody;
	public Transform pointLeft;
	public Transform pointRight;
	/// <summary>
	/// These are public, but Start overwrites both with scene lookups, so any inspector values are
	/// discarded.
	/// </summary>
	public Transform earth, moon;
	private Ctrl_Moon_GR moon2;
	private MissionManager_GR missionManager;

	void Start()
	{
		m_rigidbody = gameObject.GetComponent<Rigidbody>();
		earth = GameObject.Find("Earth_GR").GetComponent<Transform>();
		moon = GameObject.Find("Moon_GR").GetComponent<Transform>();
		moon2 = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
		missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();
	}

	void GuideToDestination()
	{
		if (moon2.signal_IsRebel == 0)
		{
			if (Vector3.Distance(moon.position, pointLeft.position) > Vector3.Distance(moon.position, pointRight.position))
			{
				transform.Rotate(0, 0, -1);
			}

			if (Vector3.Distance(moon.position, pointLeft.position) < Vector3.Distance(moon.position, pointRight.position))
			{
				transform.Rotate(0, 0, 1);
			}
		}

		// The sign rule matches the other branch: -1 when Earth is nearer pointRight, +1 when
		// nearer pointLeft, and no turn on a tie.
		if (moon2.signal_IsRebel == 1)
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

		if (Vector3.Distance(moon.position, transform.position) < 0.4f)
		{
			Destroy(gameObject);
		}
		if (Vector3.Distance(earth.position, transform.position) < 0.4f)
		{
			Destroy(gameObject);
		}

	}
}
