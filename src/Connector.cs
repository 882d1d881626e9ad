/*
 * Gives static access to the last awakened instance. On first request it builds the bonus-unlock
 * component from a prefab, parents it under itself and caches it.
 */
using UnityEngine;

public class Connector : MonoBehaviour
{
    public GameObject bonusEffectsUnlockmentPrefab;
    private BonusEffectsUnlockment bonusEffectsUnlockment;
    private static Connector connector;

    private void Awake()
    {
        // Instance() returns null until some Connector's Awake has run, and a later Awake replaces
        // the reference.
        connector = this;
    }

    public BonusEffectsUnlockment BonusEffectsUnlockment
    {
        get
        {
            return Get(bonusEffectsUnlockmentPrefab, ref bonusEffectsUnlockment);
        }
    }

    private T Get<T>(GameObject prefab, ref T component) where T : Component
    {
        // Unity's overloaded null check also treats a destroyed component as null, so it would be
        // built again.
        if (component == null) {
            GameObject o = Instantiate(prefab) as GameObject;
            o.transform.parent = this.gameObject.transform;
            component = o.GetComponent<T>();
        }
        return component;
    }

    public static Connector
    Instance()
    {
        return connector;
    }
}
