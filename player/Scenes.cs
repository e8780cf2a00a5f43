// The scenes of the build, as their scene files would hold them: the named objects that the scripts look up,
// hit or use, with the components and values those scripts read. Each builder runs when its scene loads.
using UnityEngine;

public static partial class Scenes
{
	public static void RegisterAll()
	{
	}
}
