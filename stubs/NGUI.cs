// Stand-in for NGUI, the UI toolkit the game's views are built with: click listeners, widgets,
// grids, roots, tweens and localization.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Click handlers of an object; the host calls onClick.
/// </summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}
}

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha = 1f;
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
	public string spriteName;

	public void MakePixelPerfect()
	{
	}
}

/// <summary>
/// Places its active children in rows of cells.
/// </summary>
public class UIGrid : MonoBehaviour
{
	public int maxPerLine = 3;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	public void Reposition()
	{
		int index = 0;
		foreach (Transform child in transform._children)
		{
			if (child.gameObject.activeSelf)
			{
				child.localPosition = new Vector3(index % maxPerLine * cellWidth, -(index / maxPerLine) * cellHeight, 0f);
				index++;
			}
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	public void ResetPosition()
	{
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}

public class UIPanel : MonoBehaviour
{
}

public class UIRoot : MonoBehaviour
{
	public static List<UIRoot> list = new List<UIRoot>();

	private void Awake()
	{
		list.Add(this);
	}

	private void OnDestroy()
	{
		list.Remove(this);
	}
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		return go;
	}
}

/// <summary>
/// Eases a value from where it is to a target over a duration; a duration of 0 sets it at once.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	private float _start;
	private float _duration;
	private Vector3 _from;
	private Vector3 _to;

	protected static T Begin<T>(GameObject go, float duration, Vector3 from, Vector3 to) where T : UITweener
	{
		T tween = go.GetComponent<T>();
		if (tween == null)
		{
			tween = go.AddComponent<T>();
		}
		tween._start = Time.time;
		tween._duration = duration;
		tween._from = from;
		tween._to = to;
		tween.enabled = true;
		tween.Update();
		return tween;
	}

	protected abstract void Apply(Vector3 value);

	private void Update()
	{
		float factor = _duration > 0f ? System.Math.Min(1f, (Time.time - _start) / _duration) : 1f;
		Apply(Vector3.Lerp(_from, _to, factor));
		enabled = factor < 1f;
	}
}

public class TweenScale : UITweener
{
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		return Begin<TweenScale>(go, duration, go.transform.localScale, scale);
	}

	protected override void Apply(Vector3 value)
	{
		transform.localScale = value;
	}
}

public class TweenPosition : UITweener
{
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		return Begin<TweenPosition>(go, duration, go.transform.localPosition, pos);
	}

	protected override void Apply(Vector3 value)
	{
		transform.localPosition = value;
	}
}

/// <summary>
/// Fades the object's widget; the value is eased in x.
/// </summary>
public class TweenAlpha : UITweener
{
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		return Begin<TweenAlpha>(go, duration, new Vector3(go.GetComponent<UIWidget>().alpha, 0f, 0f), new Vector3(alpha, 0f, 0f));
	}

	protected override void Apply(Vector3 value)
	{
		GetComponent<UIWidget>().alpha = value.x;
	}
}

/// <summary>
/// Texts by key from the TextAsset "Localization", lines "key,text"; an unknown key returns itself.
/// </summary>
public static class Localization
{
	private static Dictionary<string, string> _texts;

	public static string Get(string key)
	{
		if (_texts == null)
		{
			_texts = new Dictionary<string, string>();
			foreach (string line in Resources.Load<TextAsset>("Localization").text.Split('\n'))
			{
				if (line.Contains(","))
				{
					_texts[line.Substring(0, line.IndexOf(','))] = line.Substring(line.IndexOf(',') + 1).Trim();
				}
			}
		}
		string text;
		return key != null && _texts.TryGetValue(key, out text) ? text : key;
	}
}
