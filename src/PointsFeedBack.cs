/*
 * Spawns a floating text prefab at a game object after a move, showing a localized word chosen
 * from the points scored or the multislide count, or a miss word for bad moves. The word, colour
 * and target are stored in fields right away, and Invoke creates the prefab 0.15 seconds later, so
 * a second call within that delay changes what the first one shows.
 */
using UnityEngine;
using System.Collections.Generic;

public class PointsFeedBack : MonoBehaviour {	/// <summary>
	/// Pontos e mensagens.
	/// </summary>
	[System.Serializable]
	public class IntWordKey{
		public int intValue;
		public MultiLanguageSupport.WordKey wordKey;
		public Color color;
	}
	
	/// <summary>
	/// Lista de Pontos e mensagens.
	/// Os tem que estar em ordem da mensagem com menor pontuação até a maior.
	/// </summary>
	public List<IntWordKey> feedbackWords;
	/// <summary>
	/// Matched exactly against the multislide count, not as thresholds.
	/// </summary>
	public List<IntWordKey> feedbackWordsMultslide;
	public MultiLanguageSupport.WordKey feedbackWordCombo;
	public MultiLanguageSupport.WordKey feedbackWordMiss;
	
	public Color colorCombo;
	public Color colorWordMiss;
	
	public GameObject pointPrefab;
	
	/// <summary>
	/// Keeps its previous value when neither list yields a word.
	/// </summary>
	private string feedbackWord = string.Empty;
	private Color color;
	

	int stringSize;
	
	public void DoAnimationPointsOnGoodMove(GameObject go, int points, int multslide, bool show){
		if(show){
			PointsToFeedbackWord(points, multslide);
			this.go = go;
			Invoke("DoAnimationPoints",0.15f);		
		}
	}
	
	public void DoAnimationPointsOnBadMove(GameObject go, bool show){
		if(show){
			feedbackWord = MultiLanguageSupport.Instance().GetWord(feedbackWordMiss);
			color = colorWordMiss;
			this.go = go;
			Invoke("DoAnimationPoints",0.15f);	
		}
	}
	
	GameObject go;
	private void DoAnimationPoints(){
		GameObject instance = (GameObject) Instantiate(pointPrefab, 
                                go.transform.position + new Vector3(0,0,-1), Quaternion.Euler(0,0,0));
		TextMesh[] textmeshes = instance.GetComponentsInChildren<TextMesh>();
		foreach(TextMesh tm in textmeshes){
			tm.text = feedbackWord;
		}
		
		// Every TextMesh gets the word but only the first gets the colour; the prefab needs at
		// least one TextMesh.
		textmeshes[0].color = color;
	}
	
	private void PointsToFeedbackWord(int points, int multslide){
		MultiLanguageSupport multLang = MultiLanguageSupport.Instance();
		
		Debug.Log("Multislide"+multslide);
		
		// A multislide above 1 overrides points when combo entries exist; for multislide 3 with an
		// entry for 3, that word is shown above the formatted combo text, else the combo text
		// alone, in colorCombo.
		if(multslide > 1 && feedbackWordsMultslide.Count > 0){
			color = colorCombo;
			foreach(IntWordKey pair in feedbackWordsMultslide){
				if(multslide == pair.intValue){
					feedbackWord = multLang.GetWord(pair.wordKey) + "\n"
						+ multLang.GetWordArgs(feedbackWordCombo, new object[]{multslide.ToString()});
					return;
				}
			}
			
			feedbackWord = multLang.GetWordArgs(feedbackWordCombo, new object[]{multslide.ToString()});
			
			return;
		}
		
		if(feedbackWords.Count > 0){
			foreach(IntWordKey pair in feedbackWords){
				// The first entry whose value is at least the points wins, which relies on
				// ascending order; with 10, 50 and 100, 30 points picks the 50 entry.
				if(points <= pair.intValue){
					feedbackWord = multLang.GetWord(pair.wordKey);
					color = pair.color;
					return;
				}
			}
		
			// Points above every threshold use the last, highest entry.
			feedbackWord = multLang.GetWord(feedbackWords[feedbackWords.Count-1].wordKey);
			color = feedbackWords[feedbackWords.Count-1].color;
		
			return;
		}
	}
}
