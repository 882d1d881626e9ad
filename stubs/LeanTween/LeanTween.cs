// Stand-in for the LeanTween plug-in: tweens an LTRect's rect and alpha over the given time, frame
// by frame, on the engine stand-in's clock.
using System.Collections.Generic;
using UnityEngine;

public class LTRect
{
	public Rect rect;
	public float alpha = 1f;

	public LTRect(Rect rect) { this.rect = rect; }

	public LTRect(float x, float y, float width, float height) : this(new Rect(x, y, width, height)) { }
}

public class LTDescr
{
	internal LTRect target;
	internal int kind;
	internal Vector2 from;
	internal Vector2 to;
	internal float time;
	internal float elapsed;
}

public static class LeanTween
{
	const int SCALE = 0, MOVE = 1, ALPHA = 2;

	static readonly List<LTDescr> tweens = new List<LTDescr>();

	/// <summary>
	/// The count is ignored in this stub, whereas LeanTween itself sizes its pool of tweens by it.
	/// </summary>
	public static void init(int maxSimultaneousTweens) { }

	static LTDescr Add(LTRect rect, int kind, Vector2 from, Vector2 to, float time)
	{
		tweens.RemoveAll(t => t.target == rect && t.kind == kind);
		LTDescr d = new LTDescr { target = rect, kind = kind, from = from, to = to, time = time };
		tweens.Add(d);
		return d;
	}

	public static LTDescr scale(LTRect ltRect, Vector2 to, float time)
	{
		return Add(ltRect, SCALE, new Vector2(ltRect.rect.width, ltRect.rect.height), to, time);
	}

	public static LTDescr move(LTRect ltRect, Vector2 to, float time)
	{
		return Add(ltRect, MOVE, new Vector2(ltRect.rect.x, ltRect.rect.y), to, time);
	}

	public static LTDescr alpha(LTRect ltRect, float to, float time)
	{
		return Add(ltRect, ALPHA, new Vector2(ltRect.alpha, 0f), new Vector2(to, 0f), time);
	}

	internal static void Reset() { tweens.Clear(); }

	internal static void Advance(float deltaTime)
	{
		foreach (LTDescr d in tweens.ToArray())
		{
			d.elapsed += deltaTime;
			float k = d.time <= 0f ? 1f : Mathf.Clamp01(d.elapsed / d.time);
			Vector2 v = d.from + (d.to - d.from) * k;
			if (d.kind == SCALE) { d.target.rect.width = v.x; d.target.rect.height = v.y; }
			else if (d.kind == MOVE) { d.target.rect.x = v.x; d.target.rect.y = v.y; }
			else d.target.alpha = v.x;
			if (k >= 1f) tweens.Remove(d);
		}
	}
}
