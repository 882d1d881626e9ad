/*
 * Answers which bonus kinds are unlocked at a given progress value by asking each configured
 * unlock entry. Lookups by kind scan the list and use the first matching entry.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BonusEffectsUnlockment : MonoBehaviour
{
    public List<BonusEffectUnlockment> bonusEffectsUnlockment;

    public List<Level.Bonu.BonusKind>
    GetBonusEffectsUnlocked(int progress)
    {
        List<Level.Bonu.BonusKind> list = new List<Level.Bonu.BonusKind>();
        foreach(BonusEffectUnlockment effect in bonusEffectsUnlockment) {
            if (effect.IsBonusUnlocked(progress)) {
                // Kinds are added in list order, and a kind appears twice if two unlocked entries
                // share it.
                list.Add(effect.type);
            }
        }
        return list;
    }

    public bool
    IsBonusUnlocked(Level.Bonu.BonusKind type, int progress)
    {
        BonusEffectUnlockment unlockment = GetBonusEffectUnlockByType(type);
        // A kind with no entry in the list counts as locked.
        if (unlockment == null) return false;
        return unlockment.IsBonusUnlocked(progress);
    }

    private BonusEffectUnlockment
    GetBonusEffectUnlockByType(Level.Bonu.BonusKind type)
    {
        foreach(BonusEffectUnlockment effect in bonusEffectsUnlockment) {
            // If two entries share a kind, the earlier one decides.
            if (type.Equals(effect.type)) return effect;
        }
        return null;
    }
}
