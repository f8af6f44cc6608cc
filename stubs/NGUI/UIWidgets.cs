// Stands in for NGUI's widgets and panels: UILabel, UISprite, UIPanel, UISlider, UISpriteAnimation, UIDraggableCamera.
using UnityEngine;

/// <summary>A text on screen; the host's `show` prints it.</summary>
public class UILabel : MonoBehaviour
{
	public string text = "";
}

/// <summary>An image from the atlas, known by its sprite name; the host's `show` prints the name.</summary>
public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public int width = 100;
	public int height = 100;
}

/// <summary>A clipped panel; SetRect keeps the clip rectangle (x, y, width, height).</summary>
public class UIPanel : MonoBehaviour
{
	public float clipX, clipY, clipWidth, clipHeight;

	public void SetRect(float x, float y, float width, float height)
	{
		clipX = x; clipY = y; clipWidth = width; clipHeight = height;
	}
}

/// <summary>A bar filled from 0 to 1.</summary>
public class UISlider : MonoBehaviour
{
	private float m_value = 1f;

	public float value
	{
		get { return m_value; }
		set { m_value = Mathf.Clamp01(value); }
	}
}

/// <summary>A frame animation of a sprite; Play starts it (there are no frames to draw here).</summary>
public class UISpriteAnimation : MonoBehaviour
{
	public bool isPlaying;

	public void Play()
	{
		isPlaying = true;
		enabled = true;
	}
}

/// <summary>The camera that drags the level map; the project added m_isCanDrag so a guide can lock it.</summary>
public class UIDraggableCamera : MonoBehaviour
{
	public bool m_isCanDrag = true;
}
