// Stand-in for 2D Toolkit's tk2dSprite: the sprite's name and its color, with nothing drawn.
using UnityEngine;

public class tk2dSprite : Component
{
	public string spriteName;
	public Color color = Color.white;

	public void SetSprite (string name)
	{
		spriteName = name;
	}
}
