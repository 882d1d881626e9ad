/*
 * Drives a full-screen GUITexture overlay between clear and a black level, and tweens the alpha,
 * scale and position of groups of LeanTween LTRects. Update steps StartSceneUpdate while
 * sceneStarting and EndSceneUpdate while sceneEnding, each lerping the texture colour a little
 * every frame. FadeOut can register a callback that fires once alpha reaches alphaFadeToBlack.
 * Rects live in two parallel lists indexed by listId: ltrectsOriginal keeps each rect as created
 * and ltrects holds the animated copy, and every size and position target is computed from the
 * originals. Awake starts a pulse loop in which ScaleInEffect, ScaleOutStartEffect and
 * ScaleOutEffect each tween the groups flagged effect and then schedule the next step, cycling
 * effect 2, 0, 1, 2.
 */
using UnityEngine;

public class FadeScreen: MonoBehaviour, IFade
{
	/// <summary>
	/// Alpha that ResetToOut jumps to, and the level at which EndSceneUpdate counts the fade to
	/// black as done.
	/// </summary>
	public float alphaFadeToBlack;
	
	/// <summary>
	/// Lerp factor per second; multiplied by Time.deltaTime, so each frame covers that fraction of
	/// the remaining gap, giving an ease-out rather than a constant rate.
	/// </summary>
	public float fadeSpeed;
	
	bool sceneStarting;
	
	bool sceneEnding;
	
	/// <summary>
	/// Stored by FadeOut(Action) and called when the fade to black completes; it stays assigned
	/// afterwards.
	/// </summary>
	System.Action OnEndSceneCompleted;
	
	/// <summary>
	/// Shared scale factors written by PerformEffect before the Fator getters read them, so they
	/// must be set before those delegates are called.
	/// </summary>
	float fatorX;
	
	float fatorY;
	
	System.Collections.Generic.List<LTRects> ltrectsOriginal;
	
	System.Collections.Generic.List<LTRects> ltrects;

	/// <summary>
	/// Both lists exist from construction, so the create methods work even when called before
	/// Awake.
	/// </summary>
	public FadeScreen ()
	{
		this.ltrectsOriginal = new System.Collections.Generic.List<LTRects>();
		this.ltrects = new System.Collections.Generic.List<LTRects>();
	}
	
	void Awake ()
	{
		
		// Shifts the inset left by half the screen width and sizes it to the whole screen; at
		// 800x600 the inset is (-400, 0, 800, 600).
		base.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width / 2f * -1f, 0f, Screen.width, Screen.height);
		ScaleInEffect();
	}
	
	void Start ()
	{
		// Starts with a transparent overlay and fully visible rects.
		ResetToIn();
		
	}
	
	void Update ()
	{
		if (sceneStarting)
		{
			StartSceneUpdate();
		}
		
		if (sceneEnding)
		{
			EndSceneUpdate();
		}
		
	}
	
	public virtual void ResetToOut ()
	{
		base.GetComponent<GUITexture>().enabled = true;
		base.GetComponent<GUITexture>().color = new Color(base.GetComponent<GUITexture>().color.r, base.GetComponent<GUITexture>().color.g, base.GetComponent<GUITexture>().color.b, alphaFadeToBlack);
		// Hides the rects with a near-instant tween at the same moment the overlay turns dark.
		LTRectsListAlpha(0f, 0.00001f);
	}
	
	public virtual void ResetToIn ()
	{
		base.GetComponent<GUITexture>().enabled = true;
		base.GetComponent<GUITexture>().color = new Color(base.GetComponent<GUITexture>().color.r, base.GetComponent<GUITexture>().color.g, base.GetComponent<GUITexture>().color.b, 0f);
		LTRectsListAlpha(1f, 0.00001f);
	}
	
	/// <summary>
	/// Clearing sceneEnding stops any fade to black in progress, so the two Update branches never
	/// run together after this call.
	/// </summary>
	public virtual void FadeIn ()
	{
		sceneStarting = true;
		sceneEnding = false;
		// Invoked by name, so renaming FadeInGUI would break this silently.
		Invoke("FadeInGUI", 0.1f);
		
	}
	
	public virtual void FadeIn (System.Action OnFadeInCompleteEvent)
	{
	}
	
	void FadeInGUI ()
	{
		LTRectsListAlpha(1f, 0.5f);
	}
	
	public virtual void FadeOut ()
	{
		sceneStarting = false;
		sceneEnding = true;
		LTRectsListAlpha(0f, 0.3f);
	}
	
	public virtual void FadeOut (System.Action OnEndSceneCompleted)
	{
		FadeOut();
		this.OnEndSceneCompleted = OnEndSceneCompleted;
	}
	
	void FadeToClear ()
	{
		base.GetComponent<GUITexture>().color = Color.Lerp(base.GetComponent<GUITexture>().color, Color.clear, fadeSpeed * Time.deltaTime);
	}
	
	void FadeToBlack ()
	{
		base.GetComponent<GUITexture>().color = Color.Lerp(base.GetComponent<GUITexture>().color, Color.black, fadeSpeed * Time.deltaTime);
	}
	
	/// <summary>
	/// Lerp only approaches zero, so alpha is snapped to clear and the texture disabled once it
	/// drops to 0.05 or below.
	/// </summary>
	void StartSceneUpdate ()
	{
		FadeToClear();
		// With fadeSpeed 2 at 50 fps, alpha is multiplied by 0.96 each frame, taking about 74
		// frames to fall from 1 to 0.05.
		if (base.GetComponent<GUITexture>().color.a <= 0.05f)
		{
			base.GetComponent<GUITexture>().color = Color.clear;
			base.GetComponent<GUITexture>().enabled = false;
			sceneStarting = false;
		}
		
	}
	
	public void EndSceneUpdate ()
	{
		// Re-enabled because StartSceneUpdate may have disabled the texture.
		base.GetComponent<GUITexture>().enabled = true;
		FadeToBlack();
		if (base.GetComponent<GUITexture>().color.a >= alphaFadeToBlack)
		{
			sceneEnding = false;
			// sceneEnding is already cleared, so the callback runs once per fade.
			if (OnEndSceneCompleted != null)
			{
				OnEndSceneCompleted();
			}
			
		}
		
	}
	
	/// <summary>
	/// Only groups marked ative are tweened; inactive groups keep their current alpha.
	/// </summary>
	public void LTRectsListAlpha (float to, float time)
	{
		foreach (LTRects lTRects in ltrects)
		{
			
			if (lTRects.ative)
			{
				foreach (LTRect lTRect in lTRects.ltrects)
				{
					
					LeanTween.alpha(lTRect, to, time);
				}
				
			}
			
		}
		
	}
	
	/// <summary>
	/// Grows both lists together so a listId always indexes matching groups; with 1 group and
	/// listId 3, three pairs are added.
	/// </summary>
	public void CreateLTRectsToListId (int listId)
	{
		while (listId >= ltrects.Count)
		{
			
			ltrectsOriginal.Add(new LTRects());
			ltrects.Add(new LTRects());
		}
		
	}
	
	/// <summary>
	/// The original is stored as given; the animated copy starts collapsed to zero height at its
	/// vertical middle if the group has scaleOutOnBoot, so ScaleOutOnBoot must be called before
	/// rects are added. For example, (10, 20, 100, 40) starts as (10, 40, 100, 0).
	/// </summary>
	public void CreateGUILTRect (int listId, Rect rect)
	{
		
		CreateLTRectsToListId(listId);
		LTRect original = new LTRect(new Rect(rect));
		LTRect ltrect;
		ltrectsOriginal[listId].ltrects.Add(original);
		if (ltrects[listId].scaleOutOnBoot)
		{
			ltrect = new LTRect(rect.x, rect.y + rect.height / 2f, rect.width, 0f);
		}else{
			ltrect = new LTRect(new Rect(rect));
		}
		
		ltrects[listId].ltrects.Add(ltrect);
	}
	
	/// <summary>
	/// Reads from group 0, the counterpart of CreateGUILTRect(Rect).
	/// </summary>
	public LTRect GetLTRect (int i)
	{
		return ltrects[0].ltrects[i];
	}
	
	/// <summary>
	/// Adds only to animated group 0 and records no original copy, unlike the listId overload.
	/// </summary>
	public LTRect CreateGUILTRect (Rect rect)
	{
		
		if (ltrects.Count == 0)
		{
			
			ltrects.Add(new LTRects());
		}
		
		LTRect lTRect = new LTRect(rect);
		ltrects[0].ltrects.Add(lTRect);
		return lTRect;
	}
	
	public LTRect GetLTRect (int listId, int i)
	{
		return ltrects[listId].ltrects[i];
	}
	
	/// <summary>
	/// Out-of-range listIds are ignored here, whereas the effect and boot setters create the group.
	/// </summary>
	public void SetAtive (int listId, bool ative)
	{
		if (listId < ltrects.Count)
		{
			ltrects[listId].ative = ative;
		}
		
	}
	
	/// <summary>
	/// Returns 0 for unknown groups, so loops over Count simply do nothing.
	/// </summary>
	public int Count (int listId)
	{
		if (listId < ltrects.Count)
		{
			return ltrects[listId].ltrects.Count;
		}
		
		return 0;
	}
	
	public void ScaleOutOnBoot (int listId, bool hideOnBegining)
	{
		CreateLTRectsToListId(listId);
		ltrects[listId].scaleOutOnBoot = hideOnBegining;
	}
	
	/// <summary>
	/// Tweens each rect back to its original size and position at full alpha; the index i must
	/// exist in both parallel groups.
	/// </summary>
	public void ScaleOutButtons (int listId, float time)
	{
		
		for (int i = 0; i < Count(listId); i++)
		{
			
			LTRect lTRect = GetLTRect(listId, i);
			LeanTween.scale(lTRect, GetSizeLTRectOriginal(listId, i), time);
			LeanTween.alpha(lTRect, 1f, time);
			LeanTween.move(lTRect, GetPositionLTRectOriginal(listId, i), time);
		}
		
	}
	
	/// <summary>
	/// Collapses each rect to zero height around its vertical middle while fading it to alpha 0.
	/// </summary>
	public void ScaleInButtons (int listId, float time)
	{
		
		for (int i = 0; i < Count(listId); i++)
		{
			
			LTRect lTRect = GetLTRect(listId, i);
			LeanTween.scale(lTRect, GetSizeLTRectCentered(listId, i), time);
			LeanTween.alpha(lTRect, 0f, time);
			LeanTween.move(lTRect, GetPositionLTRectCentered(listId, i), time);
		}
		
	}
	
	Vector2 GetPositionLTRectOriginal (int listId, int i)
	{
		LTRect lTRect = ltrectsOriginal[listId].ltrects[i];
		return new Vector2(lTRect.rect.x, lTRect.rect.y);
	}
	
	Vector2 GetSizeLTRectOriginal (int listId, int i)
	{
		LTRect lTRect = ltrectsOriginal[listId].ltrects[i];
		return new Vector2(lTRect.rect.width, lTRect.rect.height);
	}
	
	Vector2 GetPositionLTRectCentered (int listId, int i)
	{
		LTRect lTRect = ltrectsOriginal[listId].ltrects[i];
		// y plus half the height: y 20 with height 40 gives 40, the middle row of the rect.
		return new Vector2(lTRect.rect.x, lTRect.rect.y + lTRect.rect.height / 2f);
	}
	
	Vector2 GetSizeLTRectCentered (int listId, int i)
	{
		LTRect lTRect = ltrectsOriginal[listId].ltrects[i];
		return new Vector2(lTRect.rect.width, 0f);
	}
	
	public void SetAtiveEffect (int listId)
	{
		CreateLTRectsToListId(listId);
		ltrects[listId].effect = true;
	}
	
	public void SetDesativeEffect (int listId)
	{
		CreateLTRectsToListId(listId);
		ltrects[listId].effect = false;
	}
	
	public void ScaleOutStartEffect ()
	{
		ScaleEffect(0, 0.2f, "ScaleOutEffect");
	}
	
	public void ScaleOutEffect ()
	{
		ScaleEffect(1, 0.33f, "ScaleInEffect");
	}
	
	public void ScaleInEffect ()
	{
		ScaleEffect(2, 0.7f, "ScaleOutStartEffect");
	}
	
	/// <summary>
	/// Tweens every group flagged effect, then schedules the named step 0.01 s after this step's
	/// duration, so the chain loops with no gaps.
	/// </summary>
	public void ScaleEffect (int effect, float time, string method)
	{
		for (int i = 0; i < ltrects.Count; i++)
		{
			
			if (ltrects[i].effect)
			{
				PerformEffect(i, time, effect);
			}
			
			
		}
		
		Invoke(method, time + 0.01f);
	}
	
	/// <summary>
	/// Effect 1 restores the original rects; effect 0 and any other value shrink them about their
	/// centres, by 0.98 x 0.85 and by 0.88 on both axes respectively. Alpha is left unchanged.
	/// </summary>
	void PerformEffect (int listId, float time, int effect)
	{
		GetVector2 size;
		GetVector2 position;
		if (effect == 0)
		{
			fatorX = 0.98f;
			fatorY = 0.85f;
			size = GetSizeLTRectOriginalFator;
			position = GetPositionLTRectOriginalCentredFator;
		}
		else if (effect == 1)
		{
			size = GetSizeLTRectOriginal;
			position = GetPositionLTRectOriginal;
		}
		else
		{
			fatorX = 0.88f;
			fatorY = 0.88f;
			size = GetSizeLTRectOriginalFator;
			position = GetPositionLTRectOriginalCentredFator;
		}
		
		for (int i=0; i < ltrects[listId].ltrects.Count; i++)
		{
			
			{
				LTRect lTRect = ltrects[listId].ltrects[i];
				LeanTween.scale(lTRect, size(listId, i), time);
				LeanTween.move(lTRect, position(listId, i), time);
			}
		}
		
	}
	
	Vector2 GetSizeLTRectOriginalFator (int listId, int i)
	{
		LTRect lTRect = ltrectsOriginal[listId].ltrects[i];
		// With fator 0.88, a 100x40 rect becomes 88x35.2.
		return new Vector2(lTRect.rect.width * fatorX, lTRect.rect.height * fatorY);
	}
	
	Vector2 GetPositionLTRectOriginalCentredFator (int listId, int i)
	{
		LTRect lTRect = ltrectsOriginal[listId].ltrects[i];
		// Offsets by half the lost size so the centre stays fixed: with 0.88 the 100x40 rect moves
		// by (+6, +2.4).
		return new Vector2(lTRect.rect.x + lTRect.rect.width * (1f - fatorX) / 2f, lTRect.rect.y + lTRect.rect.height * (1f - fatorY) / 2f);
	}
	
	/// <summary>
	/// One group of rects with its flags; groups start active, not collapsed, and with effect
	/// false.
	/// </summary>
	class LTRects
	{		
		public bool ative;
		
		public bool scaleOutOnBoot;
		
		public System.Collections.Generic.List<LTRect> ltrects;
		
		public bool effect;
		
		public LTRects ()
		{
			this.ative = true;
			this.scaleOutOnBoot = false;
			this.ltrects = new System.Collections.Generic.List<LTRect>();
		}
	}
		
	/// <summary>
	/// Matches the size and position getters so PerformEffect can pick a pair and call them
	/// uniformly.
	/// </summary>
	public delegate Vector2 GetVector2(int listId, int i);
}
