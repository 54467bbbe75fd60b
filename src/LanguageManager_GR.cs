/*
 * Holds the mission scene's display texts as public string fields with English defaults, grouped
 * as warning banners, a funds message, destination and cargo names, unlock notices and overview
 * labels. The class has no methods; it only carries data. Because these are serialized
 * MonoBehaviour fields, a value set on the scene object replaces the default written here, so one
 * object's texts can be changed without touching code.
 */
using UnityEngine;

/// <summary>
/// The texts of the mission scene's banners, panels and overview. Ctrl_Earth_GR,
/// Ctrl_SpaceCenter_GR and Ctrl_View_GR find this object by name and read these fields.
/// </summary>
public class LanguageManager_GR : MonoBehaviour {

	// Warning banners
	public string selStr_IncomingAsteroid = "WARNING: Incoming Asteroids!";
	public string selStr_AlienInvasion = "WARNING: Alien Invasion!";
	public string selStr_WarningEnemyAttack = "WARNING: Enemy Attack!";

	// Production panel
	public string selStr_NotEnoughSDFUND = "Not enough SD Funds";

	// Destinations of guided units
	public string selStr_SpecialOps = "Special Ops";
	/// <summary>
	/// The Ops and Entry lists name the same four destinations in the same order: Moon, Venus,
	/// Mars, Mercury.
	/// </summary>
	public string selStr_OpsToMoon = "Ops to Moon";
	public string selStr_OpsToVenus = "Ops to Venus";
	public string selStr_OpsToMars = "Ops to Mars";
	public string selStr_OpsToMercury = "Ops to Mercury";
	public string selStr_EntryMoon = "Entry to Moon";
	public string selStr_EntryVenus = "Entry to Venus";
	public string selStr_EntryMars = "Entry to Mars";
	public string selStr_EntryMercury = "Entry to Mercury";

	// Transport cargo
	public string selStr_TransHuman = "Humans";
	public string selStr_TransRations = "Rations";
	public string selStr_TransMinerals = "Minerals";
	public string selStr_TransEnergyDrums = "Energy Drums";
	public string selStr_TransSpaceMarines = "Space Marines";

	// Unlock notices
	public string str_AddEventNuclear = "Nuclear Missile is available";
	/// <summary>
	/// Each unlock notice is a complete sentence that names one unit, colony or station.
	/// </summary>
	public string str_AddEventDetector = "Detector is available";
	public string str_AddEventTransporter = "Transporter is available";
	public string str_AddEventMultiple = "Multiple Rocket is available";
	public string str_AddEventDispersion = "Dispersion Projectile is available";
	public string str_AddEventLaser = "Laser Gun is available";
	public string str_AddEventInterceptor = "Interceptor Fleet is available";
	public string str_AddEventBattleship = "Space Battleship is available";
	public string str_AddEventMoonColony = "Moon Colony is founded";
	public string str_AddEventVenusColony = "Venus Colony is founded";
	public string str_AddEventMarsColony = "Mars Colony is founded";
	public string str_AddEventMercuryColony = "Mercury Colony is founded";
	public string str_AddEventSolarPower = "Solar Power Station is available";

	// Operations overview
	public string str_Ops = "Operations";
	/// <summary>
	/// These four labels end with a colon and a space, unlike the title above them.
	/// </summary>
	public string str_OwnPlanets = "Own Planets: ";
	public string str_Independence = "Independent Planets: ";
	public string str_WarringPlanets = "Warring Planets: ";
	public string str_EnergyMineral = "Energy Minerals: ";

}
