// Stand-in for 2D Toolkit (tk2d): a UI item that raises OnClick when its object is clicked,
// sprites chosen by id or by name from one table in which every name gets a place (so any name
// resolves, to a blank placeholder), and a text mesh. Only the members that the scripts call.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dUIItem : Component
{
	public event Action OnClick;

	void OnMouseUpAsButton() { if (OnClick != null) OnClick(); }
}

public class tk2dBaseSprite : Component
{
	static readonly List<string> names = new List<string>();
	public string spriteName;
	public Color color = Color.white;

	public int GetSpriteIdByName(string name)
	{
		if (!names.Contains(name)) names.Add(name);
		return names.IndexOf(name);
	}

	public void SetSprite(int spriteId) { spriteName = names[spriteId]; }

	public void SetSprite(string name) { SetSprite(GetSpriteIdByName(name)); }

	internal override string Show() { return "sprite " + (spriteName ?? "none") + (color.Equals(Color.white) ? "" : " " + color); }
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dSlicedSprite : tk2dBaseSprite { }

public class tk2dTextMesh : Component
{
	public string text = "";

	internal override string Show() { return "text '" + text + "'"; }
}
