/*
 * Applies a bonus kind to a road and supplies its jump object.
 */
using UnityEngine;

public interface BonusEffectHandler
{
    void PerformBonus(Level.Bonu.BonusKind bonusType, Road road);

    GameObject GetGameObjectJump(Level.Bonu.BonusKind bonusType, Road road);
}
