/*
 * One segment of the queue road. It turns to its direction's angle at Start and adds its position,
 * shifted by z, with that angle as a path point. It can be shown or hidden as anti-park through
 * animator triggers.
 */
using UnityEngine;


public class QueueRoadPart : MonoBehaviour {
	public Direction direction;
	
	public bool canBeAntiPark;
	public Sprite spriteNormal;
	public Sprite spriteAntiPark;

	public SpriteRenderer spriteRenderer;
	public Animator animator;
	private bool antiPark;
	
	void Start () {
		transform.rotation = Quaternion.Euler (new Vector3(0, 0, DirectionUtils.DirectionToAngle(direction)));
	}

	public virtual void AddPath (LineRotation lineRotation, float z) {
		Vector3 position = new Vector3(0, 0, z) + transform.position;
		float angle = DirectionUtils.DirectionToAngle(direction);
		lineRotation.SetPosition (position,angle);
	}

	public void MarkAsAntiParkArea(bool mark) {
		// Without canBeAntiPark or an animator the call is ignored, and the flag keeps its old
		// value.
		if (canBeAntiPark && animator != null) {
			if (mark) {
				animator.SetTrigger("show");
				antiPark = true;
			} else {
				animator.SetTrigger("hide");
				antiPark = false;
			}
		}
	}

	public bool IsAntiParkArea () {
		// Both conditions must hold.
		return canBeAntiPark && antiPark;
	}

}
