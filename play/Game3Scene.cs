// Scene 3, Game3.
using UnityEngine;

static class Game3Scene
{
	public static void Build()
	{
		Kit.Camera();
	}
}
