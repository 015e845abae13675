// Stand-in for 2D Toolkit's tk2dSprite (outside code, not had here): a sprite's id, colour and
// scale, and the names of the sprites in its collection. Nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	public int spriteId;
	public Color color = new Color(1f, 1f, 1f, 1f);
	public Vector3 scale = new Vector3(1f, 1f, 1f);
	/// <summary>
	/// The collection's sprite names; a sprite's id is its index here.
	/// </summary>
	public string[] spriteNames;

	public int GetSpriteIdByName(string name) {
		return System.Array.IndexOf(spriteNames, name);
	}
}
