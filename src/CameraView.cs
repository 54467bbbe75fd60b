/// <summary>
/// Values of Ctrl_View_GR.viewPosition that Ctrl_Moon_GR compares by name; Ctrl_Venus_GR and
/// Ctrl_Mars_GR use the same values as literals.
/// </summary>
public static class CameraView {

	public const int Planet = 1;
	public const int DevHab = 11;
	public const int Dcs = -1;
	public const int WorldView = -2;

}
