/*
 * Fills a level-selection popup with the level number, stars, background and objective bars, then
 * toggles it through its WindowsController. It keeps the chosen level so that a later
 * SCENE_LOAD_GAME action can pass it on to the controller found by name in Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SelectGameWindows: MonoBehaviour, IController, Interface
{
    public WindowsController windowsController;
    public Texts levelNumber;
    public List<BarInfo> bars;
    public List<LevelWorldStar> stars;
    public LevelWorldBack levelWorldBack;
    private Level level;
    public string gameObjectName;
    public string scriptControllerName;
    private IController iController;

	void Start () {
        // Resolved once from the inspector names. DoAction depends on it, so Start must run before
        // any load action arrives.
        iController = InterfaceGOHelper.FindController(gameObjectName, scriptControllerName);
    }
	
    public void Show(Level l)
    {
        // Contents are refreshed only while the window is hidden. When it is open, the toggle
        // below closes it and leaves its contents unchanged.
        if (windowsController.IsHided())
        {
            level = l;
            levelNumber.Text = MultiLanguageSupport.Instance().GetWordArgs(MultiLanguageSupport.WordKey.LEVEL, new System.Object[] { l.LevelNumber.ToString() });

            if (levelWorldBack)
            {
                levelWorldBack.Configure(l.BossLevel, (l.State == Level.StateLevel.PASSED)); 
            }

            IList<Level.TypeValue> objetivesAndConstraints = l.ObjetivesAndConstraints;

            for (int i = 0; i < stars.Count; i++)
            {
                // With StarsWinned 2 and three stars, stars 0 and 1 are won and star 2 is not.
                stars[i].Winned = i < l.StarsWinned;                
            }

            for (int i = 0; i < bars.Count; i++)
            {
                // Every bar is marked first, so unused bars show the empty sprite before Type
                // fills the used ones. For example, 2 entries and 4 bars leave bars 2 and 3 empty.
                bars[i].OcuppiedSpace = i < objetivesAndConstraints.Count;
            }            
            
            for (int i = 0; i < objetivesAndConstraints.Count; i++)
            {
                Level.TypeValue tv = objetivesAndConstraints[i];

                // Entries beyond the number of bars are dropped.
                if (i < bars.Count)
                    bars[i].Type = tv;
            }            
        }

        windowsController.DoAction(ActionType.WINDOWS_SHOW_CLOSE, null);
    }

    public void Hide()
    {
        windowsController.DoAction(ActionType.WINDOWS_CLOSE, null);
    }

    public virtual bool DoAction(ActionType action, System.Object arg)
    {
        if (action == ActionType.SCENE_LOAD_GAME)
        {
            // The stored level goes along with the action. Any other action is reported as not
            // handled.
            iController.DoAction(action, level);

            return true;
        }

        return false;
    }
}
