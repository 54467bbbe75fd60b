using UnityEngine;
using static Host.Build;

namespace Host
{
	/// <summary>Mission_SC: built in a later step.</summary>
	public static class MissionScene
	{
		public static void Build()
		{
		}
	}
}
