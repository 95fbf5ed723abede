/*
 * Shows clickedSprite while the object is pressed and defaultSprite again on release. On release
 * it then loads the level named in applicationLoadLevel, unless that name is empty.
 */
using UnityEngine;

public class Button : MonoBehaviour
{
	public Sprite defaultSprite;
	public Sprite clickedSprite;
	public string applicationLoadLevel;
	
	/// <summary>
	/// Fetched again on every access rather than cached.
	/// </summary>
	private SpriteRenderer spriteRenderer
	{
		get{ return this.gameObject.GetComponent<SpriteRenderer>();}
	}

	// Use this for initialization
	void Start ()
	{
		spriteRenderer.sprite = defaultSprite;
	}

	void OnMouseDown()
	{
		spriteRenderer.sprite = clickedSprite;
	}

	void OnMouseUp()
	{
		spriteRenderer.sprite = defaultSprite;
		
		if (applicationLoadLevel != string.Empty)
		{
			Application.LoadLevel(applicationLoadLevel);
		}
	}
}
