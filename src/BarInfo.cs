/*
 * Shows one level objective or constraint as an icon with optional text. Setting Type scans both
 * inspector lists by the value's integer type, and every match is applied, so a constraint match
 * overrides an objective match with the same integer. Setting OcuppiedSpace to false turns the
 * slot into an empty placeholder.
 */
using UnityEngine;
using System.Collections.Generic;

public class BarInfo : MonoBehaviour 
{ 
	[System.Serializable]
	public class ObjetiveIcon 
	{
		public Sprite icon;
		public Level.Objective.ObjectiveKind objetive;
		public bool showText;
    }
    
    [System.Serializable]
	public class ConstraintIcon 
	{
		public Sprite icon;
		public Level.Constraint.ConstraintKind constraint;
		public bool showText;
    }
    
    public List<ObjetiveIcon> objetiveIcons;    
    public List<ConstraintIcon> constraintIcons;
    
    public Sprite notOcuppiedSpace;

    public Texts texts;
    public SpriteRenderer spriteRendererIcon;	
	
    public Level.TypeValue Type {
        set {
           foreach (ObjetiveIcon objetiveIcon in objetiveIcons)
            {
                // Objective kinds are compared as integers, so the kind enums must keep distinct
                // numeric values for the right icon to win.
                if (value.Type == (int)objetiveIcon.objetive)
                {
                    spriteRendererIcon.sprite = objetiveIcon.icon;                    
                    texts.Enabled = objetiveIcon.showText;
                    texts.Text = Format(value);
                }
            }
            
            foreach (ConstraintIcon constraintIcon in constraintIcons)
            {
                if (value.Type == (int)constraintIcon.constraint)
                {
                    spriteRendererIcon.sprite = constraintIcon.icon;
                    texts.Enabled = constraintIcon.showText;
                    texts.Text = Format(value);
                }
            }
        }
    }

    public bool OcuppiedSpace {
        set {
            // True leaves the slot as it is, so the caller sets Type afterwards to fill it.
            if (!value) {
                spriteRendererIcon.sprite = notOcuppiedSpace;
                texts.Enabled = false;
            }
        }
    }

    /// <summary>
    /// Both branches give the plain number, for example a Value of 30 becomes "30".
    /// </summary>
    private string Format(Level.TypeValue tv)
    {
        if (tv.Type == (int)Level.Constraint.ConstraintKind.TIME)
        {
            return tv.Value.ToString();
        }
        else
        {
            return tv.Value.ToString();
        }
    }
}
