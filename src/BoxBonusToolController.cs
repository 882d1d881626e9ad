/*
 * Routes bonus-tool use actions to the matching GameController method. It then rebuilds the box
 * from the user's stored tools and lays the icons out again. Unmatched actions only trigger that
 * refresh, and the method returns true in every case.
 */
using UnityEngine;

public class BoxBonusToolController : MonoBehaviour, IController, Interface {
	
	public BoxBonusTool boxBonusTool;
	public BonusToolsBoxDistribuition boxBonusToolDistribuition;
	
	public GameController gameController;
	
	public virtual bool DoAction(ActionType action, object arg)
	{
		bool ret = true;
		switch(action)
		{
		    case ActionType.GAME_SCENE_USE_BT_CAR_BURST:
                gameController.UseBonusDifficultyDecrease();
			    break;
		    case ActionType.GAME_SCENE_USE_BT_PAINT_CAR:
                gameController.UseBonusToolPaintCars();
			    break;
            case ActionType.GAME_SCENE_USE_BT_EXPLODE_CARS:
                gameController.UseBonusToolExplodeCars();
                break;
            case ActionType.GAME_SCENE_USE_BT_ELECTRICITY_FAILURE:
				gameController.UseBonusElectricityFailure();
				break;
            case ActionType.GAME_SCENE_USE_BT_EXTRA_TIME:
                gameController.UseBonusExtraTime();
				break;
		    default: 
			break;
		}
        // The refresh follows the switch so the box is rebuilt after the GameController call has
        // run.
        boxBonusTool.UpdateGOWithUserBonus();
		this.boxBonusToolDistribuition.UpdateGO();
		return ret;
	}
}
