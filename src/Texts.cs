using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Applies text, visibility and colour to every TextMesh in the list. Enabled switches each mesh's
/// MeshRenderer, not its GameObject, so the objects stay active while hidden.
/// </summary>
public class Texts : MonoBehaviour {

	public List<UnityEngine.TextMesh> textsMeshes;	
	
	public string Text {
		set {
			foreach (UnityEngine.TextMesh textMesh in textsMeshes) {
				textMesh.text = value;
			}
		}
	}
	
	public bool Enabled {
		set {
			foreach (UnityEngine.TextMesh textMesh in textsMeshes) {
				textMesh.gameObject.GetComponent<UnityEngine.MeshRenderer>().enabled = value;
			}
		}
	}
	
	public Color Color {
		set {
			foreach (UnityEngine.TextMesh textMesh in textsMeshes) {
				textMesh.color = value;
			}
		}
	}
}
