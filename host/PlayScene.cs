// The play scene as the Unity editor holds it, built with the engine stand-in's calls.
using UnityEngine;

public static class PlayScene
{
	public static void Build ()
	{
	}
}
