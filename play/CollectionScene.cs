// Scene 5, Collection: a slot for each of the 18 collectibles, the item with its count when owned,
// its shadow when not; back and home buttons.
using UnityEngine;

/// <summary>
/// Builds the Collection scene's objects and hands them to one GiftController, which receives every
/// prefab and both buttons' messages.
/// </summary>
static class CollectionScene
{
	public static void Build()
	{
		Kit.Camera();
		Kit.Sprite("background", 0, 0, -10);
		GameObject control = Kit.Obj("GiftController", 0, 0);
		GiftController gifts = control.AddComponent<GiftController>();
		Kit.Fading(control);
		Gift_Audiocontroller audio = control.AddComponent<Gift_Audiocontroller>();
		audio.audioSource = control.AddComponent<AudioSource>();
		audio.audioClips = Kit.Clips("gift_audio");

		gifts.scorebar = Kit.Obj("scorebar", 0, 0);
		gifts.scorebar.AddComponent<tk2dUIScrollableArea>();
		// The slots' parent is made a child of the scorebar, which carries the
		// tk2dUIScrollableArea.
		gifts.parent = Kit.Obj("parent", 0, 0, gifts.scorebar.transform).transform;
		// The array is sized for the 18 shadows the loop fills, so gift_shadow[i] pairs with the
		// i-th entry of listgift.
		gifts.gift_shadow = new GameObject[18];
		for (int i = 0; i < 18; i++)
		{
			// Each owned item is tagged gift and gets a 3 by 3 box collider before it becomes a
			// prefab; its shadow gets neither.
			GameObject item = Kit.Sprite("gift" + i, 0, 0, 2, tag: "gift");
			Kit.Box(item, 3, 3);
			gifts.listgift.Add(Kit.Prefab(item));
			gifts.gift_shadow[i] = Kit.Prefab(Kit.Sprite("gift_shadow" + i, 0, 0, 2));
		}
		GameObject count = Kit.Obj("textsoluong", 0, 0);
		count.AddComponent<tk2dTextMesh>();
		gifts.textsoluong = Kit.Prefab(count);
		gifts.giftlight = Kit.Light("giftlight");

		// Both buttons send their message to the GiftController: back sends backtomenu and home
		// sends menu.
		Kit.Button("back", -8.5f, 5, gifts, "backtomenu");
		Kit.Button("home", -6.5f, 5, gifts, "menu");
	}
}
