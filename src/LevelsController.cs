/*
 * Controls the level map scene. It registers with the shared InputController and turns horizontal
 * slides into Rail moves, while taps stop the Rail. Level clicks forwarded by Rail open the
 * select-game window. Actions go to the master controller first and are then handled here. A
 * window counts as shown if it is the first in windows that reports itself shown. While any window
 * is open, slides are ignored and a request for a different window sends a warning to the open
 * one.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class LevelsController : MonoBehaviour, InputController.InputHandler, IController, Interface{
    #region GameObject
    public Rail rail;
    public MasterController masterController;
    public SelectGameWindows selectGameWindows;
    public WindowsController boxBonusTool;
    public List<WindowsController> windows;
    #endregion

    #region Fields for the contants
    public int levelsToMoveFactor;
    #endregion

    #region Messages
    void Start () {
        InputController ic = InputController.Instance();
        ic.AddController(this);
        // Sets the limit on the shared InputController instance, so it holds for every controller
        // registered with it.
        ic.maxSwipeTime = 5F;

        // Rail calls this for every marker click.
        rail.OnLevelClickListener = OnLevelClick;
	}
    #endregion

    #region Methods Privates
    private bool IsAllWindowsHided()
    {
        return GetShowedWindows() == null;
    }
    private void CloseWindows()
    {
        WindowsController wc = GetShowedWindows();
        if(wc != null)
        {
            wc.DoAction(ActionType.WINDOWS_CLOSE, (object)null);
        }
    }
    /// <summary>
    /// Returns the first shown window in list order, or null if none is shown or the list is empty.
    /// </summary>
    private WindowsController GetShowedWindows()
    {
        foreach(WindowsController w in windows)
        {
            if(w.IsShowed())
            {
                return w;
            }
        }
        return null;
    }
    #endregion

    #region Implementing: Interface
    public virtual void OnUserInputSlide(InputController.Gesture gesture)
    { 

        // A zero velocity is replaced by 0.2, so even a slow slide moves the levels: with
        // levelsToMoveFactor 10 it moves 2 levels.
        if (gesture.Velocity == 0.0F)
            {
                gesture.Velocity = 0.2F;
            }

        // The value is cut down to a whole number, not rounded: 0.05 × 10 gives 0. Rail then
        // leaves the offset unchanged and plays its stuck animation.
        int levelsToMove = (int)(gesture.Velocity * levelsToMoveFactor);
        if (IsAllWindowsHided())
        {
            // Only exactly right or exactly left slides are acted on; any other direction is
            // ignored.
            if (gesture.SlideDirection.Equals(Vector3.right))
            {
                rail.SlideRight(levelsToMove);
            }
            else if (gesture.SlideDirection.Equals(Vector3.left))
            {
                rail.SlideLeft(levelsToMove);
            }
        }
    }

    public virtual void OnUserInputEscape()
    {
        // Goes through DoAction, which turns APP_LOAD_BACK into loading the menu scene.
        DoAction(ActionType.APP_LOAD_BACK, (object)null);
    }

    public void OnLevelClick(Level level)
    {
        // Clicks are ignored while the levels are still sliding.
        if (rail.IsStopped())
        {
            ShowSelectGameWindow(level);
        }
    }

    public virtual void OnTap()
    {
        rail.StopMovement();
    }
    #endregion

    #region Implementing: IController
    /// <summary>
    /// Every action goes to masterController first. The four cases below are then handled here as
    /// well and report true. Any other action returns the master's result.
    /// </summary>
    public virtual bool DoAction(ActionType action, object arg)
    {
        bool result = masterController.DoAction(action, arg);
        switch (action)
        {
            case ActionType.APP_LOAD_BACK:
                masterController.DoAction(ActionType.SCENE_LOAD_MENU, (object)arg);
                result = true;
                break;
            case ActionType.LEVELS_SCENE_SHOW_ITEMS_BOX:
                ShowBoxBonusToolsWindow();
                result = true;
                break;
            case ActionType.LEVELS_SCENE_SHOW_SELECT_LEVEL:
                ShowSelectGameWindow((Level) arg);
                result = true;
                break;
            case ActionType.WINDOWS_CLOSE:
                CloseWindows();
                result = true;
                break;
        }
        return result;
    }
    #endregion

    #region Methods Privates
    private void ShowBoxBonusToolsWindow()
    {
        // The box toggles when it is the shown window or when nothing is shown. A different open
        // window gets WINDOWS_WARNING instead.
        if (GetShowedWindows() == boxBonusTool || GetShowedWindows() == null)
        {
            boxBonusTool.DoAction(ActionType.WINDOWS_SHOW_CLOSE, null);
        }
        else
        {
            GetShowedWindows().DoAction(ActionType.WINDOWS_WARNING, null);
        }
    }

    private void ShowSelectGameWindow(Level l)
    {
        // Same rule as the box: open the select window only if it is already the shown one or
        // nothing is shown, otherwise warn the open window.
        if (GetShowedWindows() == selectGameWindows.windowsController || GetShowedWindows() == null)
        {
            selectGameWindows.Show(l);
        }
        else
        {
            GetShowedWindows().DoAction(ActionType.WINDOWS_WARNING, null);
        }
        
    }
    #endregion
}
