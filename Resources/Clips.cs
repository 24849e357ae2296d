using System;
using UnityEngine;

/// <summary>
/// Placeholder sprite-animation clip libraries, named as Constants.PlayerAnimEnum and EnemyAnimEnum.
/// Idles and runs loop; attacks, teleports, deaths, SuperPower and SPAnim play once.
/// </summary>
public static class Clips
{
	private static readonly string[] loops = {
		"SowrdIdle", "GunIdle", "GunWalk", "GunAirIdle", "SowrdAirIdle",
		"EnemySimpleRun", "EnemySowrdRun", "EnemyFastRun", "EnemyJump"
	};

	public static tk2dSpriteAnimation Player ()
	{
		tk2dSpriteAnimation library = Library (typeof (Constants.PlayerAnimEnum), 9);
		// The super-power clip's frame events: spark on (10) and off (26), lighting (40), kill (42).
		library.clips [Array.FindIndex (library.clips, c => c.name == "SPAnim")] = tk2dSpriteAnimationClip.Create ("SPAnim", 50,
			tk2dSpriteAnimationClip.WrapMode.Once, 30, (10, 10), (26, 26), (40, 40), (42, 42));
		return library;
	}

	public static tk2dSpriteAnimation Enemy ()
	{
		return Library (typeof (Constants.EnemyAnimEnum), 15);
	}

	private static tk2dSpriteAnimation Library (Type names, int onceFrames)
	{
		tk2dSpriteAnimation library = new tk2dSpriteAnimation ();
		library.clips = Array.ConvertAll (Enum.GetNames (names), name => Array.IndexOf (loops, name) >= 0
			? tk2dSpriteAnimationClip.Create (name, 8, tk2dSpriteAnimationClip.WrapMode.Loop)
			: tk2dSpriteAnimationClip.Create (name, onceFrames, tk2dSpriteAnimationClip.WrapMode.Once));
		return library;
	}
}
