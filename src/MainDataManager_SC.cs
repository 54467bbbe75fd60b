using UnityEngine;

/// <summary>
/// Holds the main menu's save state. Nothing in the game saves a mission: the scene sets
/// missionSaved, and MainClientUI_GR draws Continue only when it is true.
/// </summary>
public class MainDataManager_SC : MonoBehaviour {

	public bool missionSaved = false;

}
