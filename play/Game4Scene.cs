// Scene 4, Game4.
using UnityEngine;

static class Game4Scene
{
	public static void Build()
	{
		Kit.Camera();
	}
}
