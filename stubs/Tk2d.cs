// Stand-in for 2D Toolkit (tk2dBaseSprite, tk2dSprite, tk2dTextMesh, tk2dButton): the fields the
// scripts set, no drawing. A text mesh shows only what was last committed.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public Color color = Color.white;
	public int spriteId;
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dTextMesh : MonoBehaviour
{
	public string text;

	/// <summary>What the screen shows: the text as of the last Commit.</summary>
	public string committedText { get; private set; }

	public void Commit() { committedText = text; }
}

/// <summary>A tap sends messageName to targetObject.</summary>
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName;
}
