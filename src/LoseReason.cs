/*
 * Shows why a level was lost: the lose constraint's kind is mapped to a localised word through an
 * inspector-set table, and the constraint is passed to the icon.
 */
using UnityEngine;

public class LoseReason : MonoBehaviour {
	
	public System.Collections.Generic.List<ConstraintTypeWordKey> constraintsTypeWordKeyMap;
	public Texts loseReasonText;
	public BarInfo loseReasonIcon;

	[System.Serializable]
	public class ConstraintTypeWordKey{
		public Level.Constraint.ConstraintKind constraintType;
		public MultiLanguageSupport.WordKey wordKey;
	}

	public virtual void Configure(Level.Constraint constraint){
		MultiLanguageSupport.WordKey wordKey = ConstraintTypeToWordKey (constraint.ConstraintType);
		loseReasonText.Text = MultiLanguageSupport.Instance().GetWord (wordKey);
		loseReasonIcon.Type = constraint;
	}


	/// <summary>
	/// Linear search in list order, so the first entry with a matching kind wins. A kind with no
	/// entry yields NONE.
	/// </summary>
	private MultiLanguageSupport.WordKey ConstraintTypeToWordKey(Level.Constraint.ConstraintKind constraintType){
		foreach (ConstraintTypeWordKey ctwk in constraintsTypeWordKeyMap) {
			if (ctwk.constraintType == constraintType) {
				return ctwk.wordKey;
			}
		}
		return MultiLanguageSupport.WordKey.NONE;
	}
}
