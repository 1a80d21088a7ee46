// Stand-in for the NGUI user-interface package: the widgets the game's scripts use, and the click
// listener that turns an OnClick message into its onClick delegate.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate (GameObject go);
	public VoidDelegate onClick;

	void OnClick ()
	{
		if (onClick != null) onClick (gameObject);
	}

	/// <summary>The object's listener, added on first use.</summary>
	public static UIEventListener Get (GameObject go)
	{
		return go.GetComponent<UIEventListener> () ?? go.AddComponent<UIEventListener> ();
	}
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour { }

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public static class NGUITools
{
	/// <summary>A copy of prefab under parent.</summary>
	public static GameObject AddChild (GameObject parent, GameObject prefab)
	{
		return prefab.Copy (parent.transform);
	}
}
