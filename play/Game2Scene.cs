// Scene 2, Game2.
using UnityEngine;

static class Game2Scene
{
	public static void Build()
	{
		Kit.Camera();
	}
}
