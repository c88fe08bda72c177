// Stand-in for the 2D Toolkit add-on (global namespace): a button that sends a message when
// clicked, a text mesh, a progress bar and a scrollable area, as far as the game uses them.
using UnityEngine;

/// <summary>A press and release on its collider, while enabled, sends messageName to targetObject.</summary>
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = "";
	bool pressed;

	void OnMouseDown() { pressed = true; }

	void OnMouseUp()
	{
		bool click = pressed && GetComponent<Collider2D>().OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
		pressed = false;
		if (click && targetObject != null && messageName.Length > 0) targetObject.SendMessage(messageName);
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}

public class tk2dUIProgressBar : MonoBehaviour
{
	[SerializeField] float value;

	public float Value
	{
		get { return value; }
		set { this.value = Mathf.Clamp01(value); }
	}
}

/// <summary>Holds the scrolled content; scrolling itself is not part of the stand-in.</summary>
public class tk2dUIScrollableArea : MonoBehaviour
{
}
