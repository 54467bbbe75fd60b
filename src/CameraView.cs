/// <summary>
/// Values of Ctrl_View_GR.viewPosition compared by name: WorldView and Dcs in every script, Planet
/// and DevHab (the Moon's own views) in Ctrl_Moon_GR.
/// </summary>
public static class CameraView {

	public const int Planet = 1;
	public const int DevHab = 11;
	public const int Dcs = -1;
	public const int WorldView = -2;

}
