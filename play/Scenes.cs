// The build's scene list, in build-index order, and the start of a session.
using UnityEngine;

public static class Scenes
{
	/// <summary>Starts afresh: prefs from the file named (in memory when null), the scenes and the shared assets.</summary>
	public static void Setup(string prefsFile)
	{
		Engine.Reset();
		PlayerPrefs.Open(prefsFile);
		Engine.RegisterScene("Menu", MenuScene.Build);
		Engine.RegisterScene("Game1_BeXepChu", Game1Scene.Build);
		Engine.RegisterScene("Game2", Game2Scene.Build);
		Engine.RegisterScene("Game3", Game3Scene.Build);
		Engine.RegisterScene("Game4", Game4Scene.Build);
		Engine.RegisterScene("Collection", CollectionScene.Build);
		Engine.RegisterScene("Tutorial", Game1Scene.BuildTutorial);
		Kit.SharedResources();
	}
}
