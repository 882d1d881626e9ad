/*
 * Destroys its own GameObject two seconds after Start, which ends the explosion effect.
 */
using UnityEngine;

public class MiniElementExplosion : MonoBehaviour {

    public Material fowardDirection;
    public Material rightDirection;
    public Material backDirection;
    public Material leftDirection;

    void Start()
    {
        Destroy(gameObject, 2);
    }
}
