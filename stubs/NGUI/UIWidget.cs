// Stand-in for NGUI 3.x: UIWidget, UILabel, UISprite and UITexture (widget data without rendering).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[SerializeField] Color mColor = Color.white;
	[SerializeField] int mWidth = 100;
	[SerializeField] int mHeight = 100;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha
	{
		get { return mColor.a; }
		set { Color c = mColor; c.a = value; mColor = c; }
	}

	public int width
	{
		get { return mWidth; }
		set { mWidth = value < 2 ? 2 : value; }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = value < 2 ? 2 : value; }
	}

	public virtual void MakePixelPerfect() { }
}

// A label sizes itself to its text: each line is as wide as its characters (full-width ones count
// fontSize, the others half of it) and the label is fontSize high per line.
public class UILabel : UIWidget
{
	public int fontSize = 20;
	[SerializeField] string mText = "";

	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? "";
			UpdateSize();
		}
	}

	void UpdateSize()
	{
		string[] lines = mText.Replace("\r", "").Split('\n');
		float widest = 0f;
		foreach (string line in lines)
		{
			float w = 0f;
			foreach (char ch in line) w += ch >= 0x2E80 ? fontSize : fontSize * 0.5f;
			if (w > widest) widest = w;
		}
		width = Mathf.CeilToInt(widest);
		height = lines.Length * fontSize;
	}

	public override void MakePixelPerfect()
	{
		UpdateSize();
	}
}

public class UISprite : UIWidget
{
	[SerializeField] string mSpriteName;

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}
}

public class UITexture : UIWidget
{
	[SerializeField] Texture mTexture;

	public Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}

	// Sizes the widget to the texture.
	public override void MakePixelPerfect()
	{
		if (mTexture != null)
		{
			width = mTexture.width;
			height = mTexture.height;
		}
	}
}
