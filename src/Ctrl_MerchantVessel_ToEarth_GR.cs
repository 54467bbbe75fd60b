/*
 * Flies a merchant vessel toward Earth. Start classifies it once by the body it spawned near, and
 * it pays into Earth's fund when it arrives. Each frame Update runs ReturnToBase, then
 * GuideToDestination, then AvoidCrash. ReturnToBase refreshes signal_ReturnToBase, and exactly one
 * of the two homing steps then turns the ship toward its origin body or toward Earth. AvoidCrash
 * may then add a larger turn. Within 0.4 units of Earth the vessel adds a random amount to
 * numSDF_EAR, spawns scoreSDFund and destroys itself.
 */
using UnityEngine;

public class Ctrl_MerchantVessel_ToEarth_GR : MonoBehaviour
{
	private Rigidbody m_rigidbody;
	/// <summary>
	/// Every steering step compares a target body's distance to this marker and to pointRight, and
	/// turns by the sign of that comparison, so the markers' placement decides which way the ship
	/// turns.
	/// </summary>
	public Transform pointLeft;
	public Transform pointRight;
	private Transform sun, mercury, venus, earth, moon, mars;
	private Ctrl_Earth_GR earth2;
	private Ctrl_Moon_GR moon2;
	private Ctrl_Venus_GR venus2;
	private Ctrl_Mars_GR mars2;
	private Ctrl_Mercury_GR mercury2;
	public GameObject scoreSDFund;
	private MissionManager_GR missionManager;

	/// <summary>
	/// Holds 0 or 1. ReturnToBase recomputes it each frame for affiliations 1 to 4. For 5 and 6 it
	/// keeps its default 0, so those ships always head for Earth.
	/// </summary>
	int signal_ReturnToBase;
	/// <summary>
	/// Fixed in Start: 1 Moon, 2 Venus, 3 Mars, 4 Mercury, 5 Sun, 6 none of them. It selects which
	/// body's flags apply and which obstacles AvoidCrash checks.
	/// </summary>
	int affiliation;
	float distanceEarthToMoon;

	void Start()
	{
		m_rigidbody = gameObject.GetComponent<Rigidbody>();
		sun = GameObject.Find("Sun_GR").GetComponent<Transform>();
		mercury = GameObject.Find("Mercury_GR").GetComponent<Transform>();
		venus = GameObject.Find("Venus_GR").GetComponent<Transform>();
		earth = GameObject.Find("Earth_GR").GetComponent<Transform>();
		moon = GameObject.Find("Moon_GR").GetComponent<Transform>();
		mars = GameObject.Find("Mars_GR").GetComponent<Transform>();

		earth2 = GameObject.Find("Earth_GR").GetComponent<Ctrl_Earth_GR>();
		moon2 = GameObject.Find("Moon_GR").GetComponent<Ctrl_Moon_GR>();
		venus2 = GameObject.Find("Venus_GR").GetComponent<Ctrl_Venus_GR>();
		mars2 = GameObject.Find("Mars_GR").GetComponent<Ctrl_Mars_GR>();
		mercury2 = GameObject.Find("Mercury_GR").GetComponent<Ctrl_Mercury_GR>();
		missionManager = GameObject.Find("MissionManager_GR").GetComponent<MissionManager_GR>();

		// Measured once at spawn and used only as the length scale for the radii below, so later
		// body motion never changes the classification.
		distanceEarthToMoon = Vector3.Distance(earth.position, moon.position);

		// The first matching test wins; the Moon's radius is half the Earth–Moon distance, the
		// others' the full distance. With a distance of 4, a ship 1.5 from the Moon gets 1 even if
		// it is within 4 of Venus. One 3 from the Moon and 3.5 from Venus gets 2.
		if ((Vector3.Distance(transform.position, moon.position) < distanceEarthToMoon * 0.5f))
		{
			affiliation = 1; 
		}
		else if ((Vector3.Distance(transform.position, venus.position) < distanceEarthToMoon))
		{
			affiliation = 2;
		}
		else if ((Vector3.Distance(transform.position, mars.position) < distanceEarthToMoon))
		{
			affiliation = 3;
		}
		else if ((Vector3.Distance(transform.position, mercury.position) < distanceEarthToMoon))
		{
			affiliation = 4;
		}
		else if ((Vector3.Distance(transform.position, sun.position) < distanceEarthToMoon))
		{
			affiliation = 5;
		}
		else
		{
			affiliation = 6;
		}
	}

	/// <summary>
	/// Sets signal_ReturnToBase to 1 when the origin body's signal_IsRebel is 1, and to 0 for any
	/// other value. While the signal is 1 it steers back toward that body.
	/// </summary>
	void ReturnToBase()
	{		
		// ReturnToBase
		if (affiliation == 1)
		{
			if (moon2.signal_IsRebel == 1)
			{
				signal_ReturnToBase = 1;
			}
			else
			{
				signal_ReturnToBase = 0;
			}
		}

		if (affiliation == 2)
		{
			if (venus2.signal_IsRebel == 1)
			{
				signal_ReturnToBase = 1;
			}
			else
			{
				signal_ReturnToBase = 0;
			}
		}
		if (affiliation == 3)
		{
			if (mars2.signal_IsRebel == 1)
			{
				signal_ReturnToBase = 1;
			}
			else
			{
				signal_ReturnToBase = 0;
			}
		}
		if (affiliation == 4)
		{
			if (mercury2.signal_IsRebel == 1)
			{
				signal_ReturnToBase = 1;
			}
			else
			{
				signal_ReturnToBase = 0;
			}
		}



		// Each homing turn is one degree about z: -1 when the body is nearer pointRight, +1 when
		// nearer pointLeft. Equal distances leave the heading unchanged.
		if (signal_ReturnToBase == 1)
		{
			if (affiliation == 1)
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

			if (affiliation == 2)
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

			if (affiliation == 3)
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
			if (affiliation == 4)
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


		}
	}

	/// <summary>
	/// Homes on Earth with the same one-degree rule whenever the ship is not returning, so on any
	/// frame only this step or ReturnToBase turns the ship.
	/// </summary>
	void GuideToDestination()
	{
		if (signal_ReturnToBase == 0)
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

	/// <summary>
	/// For each listed body inside its radius, this adds a 3.5-degree turn with the opposite sign
	/// from homing on that body, larger than the one-degree homing turn. Several bodies can add
	/// turns in one frame; affiliations 1, 5 and 6 have no checks.
	/// </summary>
	void AvoidCrash()
	{
		if (affiliation == 2)
		{
			if (Vector3.Distance(transform.position, moon.position) < 1.0f)
			{
				if (Vector3.Distance(moon.position, pointLeft.position) > Vector3.Distance(moon.position, pointRight.position))
				{
					transform.Rotate(0, 0, 3.5f);
				}

				if (Vector3.Distance(moon.position, pointLeft.position) < Vector3.Distance(moon.position, pointRight.position))
				{
					transform.Rotate(0, 0, -3.5f);
				}
			}
			if (Vector3.Distance(transform.position, mercury.position) < 1.0f)
			{
				if (Vector3.Distance(mercury.position, pointLeft.position) > Vector3.Distance(mercury.position, pointRight.position))
				{
					transform.Rotate(0, 0, 3.5f);
				}

				if (Vector3.Distance(mercury.position, pointLeft.position) < Vector3.Distance(mercury.position, pointRight.position))
				{
					transform.Rotate(0, 0, -3.5f);
				}
			}
		}

		if (affiliation == 3)
		{
			if (Vector3.Distance(transform.position, moon.position) < 1.0f)
			{
				if (Vector3.Distance(moon.position, pointLeft.position) > Vector3.Distance(moon.position, pointRight.position))
				{
					transform.Rotate(0, 0, 3.5f);
				}

				if (Vector3.Distance(moon.position, pointLeft.position) < Vector3.Distance(moon.position, pointRight.position))
				{
					transform.Rotate(0, 0, -3.5f);
				}
			}
			// Radii differ by body: Sun 5, Moon and Mercury 1, Venus 2 here but 5 under
			// affiliation 4.
			if (Vector3.Distance(transform.position, sun.position) < 5.0f)
			{
				if (Vector3.Distance(sun.position, pointLeft.position) > Vector3.Distance(sun.position, pointRight.position))
				{
					transform.Rotate(0, 0, 3.5f);
				}

				if (Vector3.Distance(sun.position, pointLeft.position) < Vector3.Distance(sun.position, pointRight.position))
				{
					transform.Rotate(0, 0, -3.5f);
				}
			}
			if (Vector3.Distance(transform.position, venus.position) < 2.0f)
			{
				if (Vector3.Distance(venus.position, pointLeft.position) > Vector3.Distance(venus.position, pointRight.position))
				{
					transform.Rotate(0, 0, 3.5f);
				}

				if (Vector3.Distance(venus.position, pointLeft.position) < Vector3.Distance(venus.position, pointRight.position))
				{
					transform.Rotate(0, 0, -3.5f);
				}
			}
			if (Vector3.Distance(transform.position, mercury.position) < 1.0f)
			{
				if (Vector3.Distance(mercury.position, pointLeft.position) > Vector3.Distance(mercury.position, pointRight.position))
				{
					transform.Rotate(0, 0, 3.5f);
				}

				if (Vector3.Distance(mercury.position, pointLeft.position) < Vector3.Distance(mercury.position, pointRight.position))
				{
					transform.Rotate(0, 0, -3.5f);
				}
			}
		}

		if (affiliation == 4)
		{
			if (Vector3.Distance(transform.position, moon.position) < 1.0f)
			{
				if (Vector3.Distance(moon.position, pointLeft.position) > Vector3.Distance(moon.position, pointRight.position))
				{
					transform.Rotate(0, 0, 3.5f);
				}

				if (Vector3.Distance(moon.position, pointLeft.position) < Vector3.Distance(moon.position, pointRight.position))
				{
					transform.Rotate(0, 0, -3.5f);
				}
			}
			if (Vector3.Distance(transform.position, sun.position) < 5.0f)
			{
				if (Vector3.Distance(sun.position, pointLeft.position) > Vector3.Distance(sun.position, pointRight.position))
				{
					transform.Rotate(0, 0, 3.5f);
				}

				if (Vector3.Distance(sun.position, pointLeft.position) < Vector3.Distance(sun.position, pointRight.position))
				{
					transform.Rotate(0, 0, -3.5f);
				}
			}
			if (Vector3.Distance(transform.position, venus.position) < 5.0f)
			{
				if (Vector3.Distance(venus.position, pointLeft.position) > Vector3.Distance(venus.position, pointRight.position))
				{
					transform.Rotate(0, 0, 3.5f);
				}

				if (Vector3.Distance(venus.position, pointLeft.position) < Vector3.Distance(venus.position, pointRight.position))
				{
					transform.Rotate(0, 0, -3.5f);
				}
			}
		}
	}

	void Update()
	{
		ReturnToBase();
		GuideToDestination();
		AvoidCrash();

		// Velocity is overwritten each frame with 3 units per second along the ship's up axis, so
		// each turn changes course at once. Once missionEnded is nonzero it is no longer set.
		if (missionManager.missionEnded == 0)
		{
			m_rigidbody.velocity = transform.up * (3f);
		}

		// Arrival pays regardless of the return signal, so a returning ship that passes within 0.4
		// of Earth still pays.
		if (Vector3.Distance(earth.position, transform.position) < 0.4f)
		{
			if (affiliation == 1)
			{
				// Integer Random.Range excludes its upper bound: 200 to 319 while the origin's
				// approvedIndependentNationByEarth is 0, otherwise 500 to 619.
				if (moon2.approvedIndependentNationByEarth == 0)
				{
					earth2.numSDF_EAR += Random.Range(200, 320);
				}
				else
				{
					earth2.numSDF_EAR += Random.Range(500, 620);
				}
			}

			if (affiliation == 2)
			{
				if (venus2.approvedIndependentNationByEarth == 0)
				{
					earth2.numSDF_EAR += Random.Range(200, 320);
				}
				else
				{
					earth2.numSDF_EAR += Random.Range(500, 620);
				}
			}

			if (affiliation == 3)
			{
				if (mars2.approvedIndependentNationByEarth == 0)
				{
					earth2.numSDF_EAR += Random.Range(200, 320);
				}
				else
				{
					earth2.numSDF_EAR += Random.Range(500, 620);
				}
			}

			if (affiliation == 4)
			{
				if (mercury2.approvedIndependentNationByEarth == 0)
				{
					earth2.numSDF_EAR += Random.Range(200, 320);
				}
				else
				{
					earth2.numSDF_EAR += Random.Range(500, 620);
				}
			}

			// Ships from near the Sun or from open space always pay the higher range.
			if (affiliation == 5 || affiliation == 6)
			{
				earth2.numSDF_EAR += Random.Range(500, 620);
			}

			// The prefab spawns at the ship's final pose; Destroy removes the ship at the end of
			// the frame.
			Instantiate(scoreSDFund, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
}
