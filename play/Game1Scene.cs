// Scene 1, Game1_BeXepChu, and scene 6, Tutorial.
using UnityEngine;

static class Game1Scene
{
	public static void Build()
	{
		Kit.Camera();
	}

	public static void BuildTutorial()
	{
		Kit.Camera();
	}
}
