/*
 * Manages a line of mini elements. A repeating invoke creates them at the end of the line, and
 * GetNextCube hands out the front element's direction and shifts the rest left. Elements that have
 * stopped at least once count as queued; while running, more than maxCubes of them fires the
 * red-line callback. Every cubesNumberAcelerate creations raise the difficulty, and a difficulty
 * change restarts creation at a shorter period. InitTube must run before StartTube because it
 * creates the list the other methods use.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class Tube : MonoBehaviour {

	private List<GameObject> miniElements;
    public GameObject miniElementPrefab;
    public GameObject spawnerGO;
    private Spawner spawner;
    private Action OnMiniElementsReachRedLine;
	public GameObject limitGO;
	private Limit limit;
	public GameObject levelGO;
	private DifficultyBoard myLevel;
	
	public int maxCubes;
	public int cubesNumberAcelerate = 10;
	public int cubesVarFrequency = 10;
	
	private bool start;

	private int cubesCreated;
	public int cubeDirection;

	public int miniElementsOnQueue;
	private bool creatingCubes;
	public float frequency;
	public AudioClip explodeClicp;
	public AudioClip colorizeClip;
    
    public int NumberOfCubes {
        get { return miniElements.Count; }
    }

    private void Awake() {
        // Components are looked up in Awake so they exist before InitTube or StartTube use them.
        spawner = (Spawner) spawnerGO.GetComponent(typeof(Spawner));
		limit = (Limit) limitGO.GetComponent(typeof(Limit));
		myLevel = (DifficultyBoard) levelGO.GetComponent(typeof(DifficultyBoard));
		
		cubesCreated = 0;
     
    }

	void Update () {
		if(start) {
		}
	}

	public void InitTube(Action OnMiniElementsReachRedLine){
		miniElements = new List<GameObject>();
		start = false;
		limit.SetNewLimit(maxCubes, false);
		this.OnMiniElementsReachRedLine = OnMiniElementsReachRedLine;
	}

	public void StartTube() {
		// The first element comes after 0.3 s, then one per second until a difficulty change
		// resets the period.
		StartCreatingCubes(.3f, 1);
		start = true;
		limit.StartLimit();
	}

	public void EndTube() {
		StopCreatingCubes();
		start = false;
		limit.EndLimit();
	}
	
	public void CreateCube() {
		// Locks on the current list object, as GetNextCube, DestroyAllMiniElements and
		// ColorizeMiniElements also do.
		lock(miniElements) {
			Vector3 newPosition = new Vector3(10, 1.5f, -2);
			GameObject newInstance = (GameObject) Instantiate(miniElementPrefab, newPosition, Quaternion.Euler(0, 0, 0)); 
			MiniElement miniElement = (MiniElement) newInstance.GetComponent(typeof(MiniElement));
			// A preset cubeDirection is used for the next element only, then cleared to zero,
			// after which directions are random again.
			if(cubeDirection != 0) {
				miniElement.DirectionNumber = cubeDirection;
				cubeDirection = 0;
			} else {
				miniElement.SetRandomDirection();
			}
			// The element is positioned by its index before being added, so it takes the slot at
			// the end of the line.
			miniElement.MoveToLeftOnTube(miniElements.Count);
			
			miniElements.Add(newInstance);
			cubesCreated ++;
			CheckIfIsLevelUp();
		}
	}

	public void OnMiniElementArrivalOnQueue() {
		VerifyIfGameIsLost();
		OnMiniElementsNumberOnQueueChange();
	}

	public void OnMiniElementOnFinalPosition() {
		spawner.OnMiniCarOnFinalPosition();
	}

	public void OnMiniElementsNumberOnQueueChange() {
		UpdateMiniElementsOnQueue();
		limit.OnNumberOfCubesChange(maxCubes, miniElementsOnQueue);
		
	}
	
	public int GetNextCube() {
		GameObject firstMiniElement;
		lock(miniElements) {
			if(miniElements == null || miniElements.Count == 0) {
				// Zero means no element is available, either because the list is empty or because
				// the front one is still moving.
				return 0;
			}
            firstMiniElement = miniElements[0];
			MiniElement miniElement = (MiniElement) firstMiniElement.GetComponent(typeof(MiniElement));
			if(miniElement.IsMoving){
				return 0;
			}
			
			
			miniElements.RemoveAt(0);
			miniElement.MoveToDownOnTube();

            // After the front element is removed, each remaining one moves to its new index, one
            // slot to the left.
            MoveAllMiniElementsToLeft();
            
            OnMiniElementsNumberOnQueueChange();

			return miniElement.DirectionNumber;
        }
	}
	
	public void MoveAllMiniElementsToLeft() {
        for(int i = 0; i < miniElements.Count; i++) {
            MiniElement miniElement = (MiniElement)miniElements[i].GetComponent(typeof(MiniElement));
	    	miniElement.MoveToLeftOnTube(i);
        }   
    }

	private void VerifyIfGameIsLost() {
		if(start) {
			UpdateMiniElementsOnQueue();
			// The check is strictly greater than, so with maxCubes 5 it allows 5 queued and fires
			// at 6.
			if(miniElementsOnQueue > maxCubes) {
				OnMiniElementsReachRedLine();
			}
		}
		
	}

	private void UpdateMiniElementsOnQueue() {
		miniElementsOnQueue = 0;
		foreach(GameObject miniElement in miniElements) {
			MiniElement script = (MiniElement)miniElement.GetComponent(typeof(MiniElement));
			if(script.StopAtLeastOneTime) {
				miniElementsOnQueue ++;
			}
		}
	}

	private void StartCreatingCubes(float delay, float frequency) {
		if(!creatingCubes) {
			this.frequency = frequency;
			InvokeRepeating("CreateCube", delay, frequency);
			creatingCubes = true;
		}
	}
	private void StopCreatingCubes() {
		if(creatingCubes) {
			CancelInvoke("CreateCube");
			creatingCubes = false;
		}
	}
	
	private void DestroyAllMiniElements() {
		if(miniElements == null) {
			return;
		}
		lock(miniElements) {
			foreach(GameObject miniElement in miniElements) {
	            MiniElement script = (MiniElement)miniElement.GetComponent(typeof(MiniElement));
				script.Explode();
			}
			miniElements = new List<GameObject>();
		}
	}
	
	private void CheckIfIsLevelUp() {
		int c = cubesCreated;
		// With the default of 10, difficulty rises at the 10th, 20th and 30th creation, and so on.
		if(c> 0 && c % cubesNumberAcelerate == 0) {
			myLevel.DifficultyIncrease();
		}
	}
	
	public void OnDifficultyChange(int level) {
		SetCubesCreationAceleration(level);
	}
	
	private void SetCubesCreationAceleration(int level) {
		// Difficulty 5 with cubesVarFrequency 10 gives a multiplier of 1.5 and a period of 0.9/1.5
		// = 0.6 s; level 0 gives 0.9 s.
		float percent = (float)level / cubesVarFrequency;		
		float frequencyMultiplier = 1f + percent;
		float delay = Frequency(frequencyMultiplier);
		// Creation must be stopped first because StartCreatingCubes ignores calls while it is
		// already creating.
		StopCreatingCubes();
		StartCreatingCubes(delay, delay);	
	}
	
	private float Frequency(float x) {
		return 0.9f/x;
	}

	public void DestructMiniElements() {
		DestroyAllMiniElements();
		// Recounting after the list is replaced brings the queued count to zero for the limit
		// display.
		OnMiniElementsNumberOnQueueChange();
		
		GetComponent<AudioSource>().clip = explodeClicp;
		GetComponent<AudioSource>().Play();
	}

	public void ColorizeMiniElements() {
		if(miniElements == null) {
			return;
		}
		lock(miniElements) {
			foreach(GameObject miniElement in miniElements) {
	            MiniElement script = (MiniElement)miniElement.GetComponent(typeof(MiniElement));
				script.Colorize();
			}
		}

		GetComponent<AudioSource>().clip = colorizeClip;
		GetComponent<AudioSource>().Play();
	}

	public void TubeLimitIncrease() {
		// Raising maxCubes also raises the count at which VerifyIfGameIsLost fires.
		maxCubes ++;
		limit.SetNewLimit(maxCubes, true);
	}
}
