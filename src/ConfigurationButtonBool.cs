/*
 * Copies the inspector list of boolean button states to the linked ConfigurationButton and
 * immediately loads and shows the current setting.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConfigurationButtonBool : MonoBehaviour {
    public ConfigurationButton configurationButton;
    public List<ButtonConfigStateBool> buttonsStates;

    void Start () { 
        ConfigureConfigurationButton();
    }
    
    private void ConfigureConfigurationButton () {
        // A new list is built because List<ButtonConfigStateBool> cannot be passed where
        // IList<IButtonConfigState> is expected.
        IList<IButtonConfigState> states = new List<IButtonConfigState> ();
        foreach (var bcs in buttonsStates) {
            states.Add (bcs);
        }
        configurationButton.Configure(states);
        configurationButton.LoadAndApplyConfiguration ();
    }
}
