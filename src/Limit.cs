/*
 * Switches a danger state on and off from the ratio of current cubes to a maximum, and slides its
 * own object along x to mark a new limit. Awake finds the object named "LimitEffect", creates a
 * fade-sound object with the limit clip and reads the Spawner from spawnerGO.
 * OnNumberOfCubesChange has no effect until StartLimit is called, and EndLimit stops it again.
 * Above minPercentage it turns on emission, fades in the sound and enables the spawner's danger
 * halo; otherwise it turns all three off. SetNewLimit picks a target x, and Update moves the
 * object there frame by frame.
 */
using UnityEngine;

public class Limit : MonoBehaviour
{
	private LimitEffect limitEffect;

	public AudioClip audioClipLimit;

	public int minPercentage;

	public GameObject fadeSoundPrefab;
	private FadeSound fadeSound;

	public GameObject spawnerGO;
	private Spawner spawner;

	private int maxLimitCubes = 20;

	void Awake () {
		GameObject go = GameObject.Find("LimitEffect");
		limitEffect = (LimitEffect) go.GetComponent(typeof(LimitEffect));
		GameObject fadeSoundGO = Instantiate(fadeSoundPrefab);
		fadeSound = (FadeSound) fadeSoundGO.GetComponent (typeof (FadeSound));
		fadeSound.AudioClip = audioClipLimit;
		spawner = (Spawner) spawnerGO.GetComponent (typeof (Spawner));
	}

	private bool start = false; 

	public void OnNumberOfCubesChange (int maxCubes, int numberOfcubes) {

		if (!start)
			return;

		// The float casts avoid integer division, which would give 0 for 7/10. With 7 of 10 cubes
		// this gives 70, so a minPercentage of 60 turns the danger state on.
		float percentage = (float) numberOfcubes / (float) maxCubes * 100;

		if (percentage > minPercentage) {
			limitEffect.ChangeEmission(50);
			fadeSound.FadeIn();
			spawner.EnableHaloDanger ();
		} else {
			limitEffect.ChangeEmissionToZero();
			fadeSound.StopSound();
			spawner.DisableeHaloDanger ();
		}
	}

	public void StartLimit () {
		start = true;
	}

	public void EndLimit () {
		start = false;
		fadeSound.StopSound();
	}

	private bool moving = false;
	private Vector3 endPosition;

	public float speed = 5;
	public float teste;

	// Update is called once per frame
	void Update ()
	{
		if (moving) {
			transform.position = Vector3.MoveTowards (transform.position, endPosition, speed * Time.deltaTime);

			// The exact comparison still ends the move, because MoveTowards returns the target
			// itself once it is within one step.
			if (transform.position.Equals (endPosition)) {
				moving = false;
			}
		}
	}

	public float Increased {
		set {
			Animator animator = GetComponent<Animator>();
			animator.SetBool("increased", false);
		}
	}

	public bool SetNewLimit (int maxCubes, bool effect) {

		// A limit above 20 is refused and the object does not move.
		if (maxCubes > maxLimitCubes) {
			return false;
		}

		moving = true;
		// The limit maps to x = 0.85 + maxCubes * 0.3, so 10 gives 3.85; y and z stay where they
		// are.
		endPosition = new Vector3 (0.85f + (maxCubes * 0.3f), transform.position.y, transform.position.z);
		if (effect)
			SetIncreasedAnimation ();
		return true;
	}

	private void SetIncreasedAnimation () {
		Animator animator = GetComponent<Animator>();
		animator.SetTrigger("increased");
	}

	private void SetNotIncreaseAnimation () {
		Animator animator = GetComponent<Animator>();
		animator.SetBool("increased", false);	
	}

}
