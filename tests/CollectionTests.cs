// The collection screen.
using System.Linq;
using UnityEngine;
using Xunit;

public class CollectionTests : Session
{
	/// <summary>
	/// GetComponentInChildren checks the item itself before its children, so the first tk2dTextMesh
	/// found on or under the item supplies the count text.
	/// </summary>
	static string Count(GameObject item) { return item.GetComponentInChildren<tk2dTextMesh>().text; }

	[Fact]
	public void OwnedItemsShowWithTheirCountAndTheRestAsShadows()
	{
		Start("Collection", ("gift2", 3), ("gift7", 150));
		Do("wait 0.1");
		Assert.Equal("gift2", Find("2").GetComponent<SpriteRenderer>().sprite.name);
		// The count is shown as given for 3, but 150 is expected to show as "99+" instead of the
		// number.
		Assert.Equal("3", Count(Find("2")));
		Assert.Equal("99+", Count(Find("7")));
		Assert.Equal(new Vector2(25, 0.75f), (Vector2)Find("7").transform.position);
		// An owned gift gets no shadow clone, while the shadow objects are expected to number 16
		// in all.
		Assert.Null(Find("gift_shadow2(Clone)"));
		Assert.Equal(16, Engine.Objects().Count(g => g.name.StartsWith("gift_shadow")));
		Assert.Equal(new Vector2(15, -3.25f), (Vector2)Find("gift_shadow17(Clone)").transform.position);
	}

	[Fact]
	public void TappedItemComesForwardWithLightAndNameUntilTheNextTap()
	{
		Start("Collection", ("gift2", 3));
		// Neither the click at 5 0.75 nor the drag that starts on the item at 0 0.75 may select
		// it: no light appears and the item keeps its row spot.
		Do("wait 0.1", "click 5 0.75", "drag 0 0.75 2 0.75", "wait 0.7");
		Assert.Null(Find("giftlight(Clone)"));
		Assert.Equal(new Vector2(0, 0.75f), (Vector2)Find("2").transform.position);

		Do("click 0 0.75", "wait 0.7");
		Assert.Equal(new Vector2(0, 0), (Vector2)Find("2").transform.position);
		Assert.Equal(2, Find("2").transform.localScale.x, 3);
		Assert.NotNull(Find("giftlight(Clone)"));
		Assert.Equal("name2", Find("name(Clone)").GetComponent<SpriteRenderer>().sprite.name);

		// A click at 5 -5 deselects: the item goes back to 0 0.75 at scale 1, and the light and
		// name clones are removed.
		Do("click 5 -5", "wait 0.7");
		Assert.Equal(new Vector2(0, 0.75f), (Vector2)Find("2").transform.position);
		Assert.Equal(1, Find("2").transform.localScale.x, 3);
		Assert.Null(Find("giftlight(Clone)"));
		Assert.Null(Find("name(Clone)"));
	}

	[Fact]
	public void BackOpensTheSceneInComefromAndHomeTheMenu()
	{
		Start("Collection", ("Comefrom", 3));
		// With Comefrom 3, the click at -8.5 5 is expected to open Game3, and the click at -6.5 5
		// to open Menu.
		Do("click -8.5 5", "wait 1.5");
		Assert.Contains("scene Game3", Heard);
		Start("Collection", ("Comefrom", 3));
		Do("click -6.5 5", "wait 1.5");
		Assert.Contains("scene Menu", Heard);
	}
}
