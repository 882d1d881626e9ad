/*
 * Shows only the frames flagged in a parallel bool list and stacks the shown ones at a fixed
 * vertical spacing, then puts the top frame one step above the last.
 */
using UnityEngine;
using System.Collections.Generic;

public class FrameController : MonoBehaviour {
	public List<GameObject> frames;
	public GameObject topFrame;
	public float topFrameSpan;
	public float space;
	
    public void Configure(List<bool> atives) {
		bool active = true;
        foreach(GameObject frame in frames) {
            frame.SetActive(false);
        }
        
        // Starting one space below the first frame makes the first shown frame land at frames[0]'s
        // original y. atives needs at least as many entries as frames.
        float lastY = frames[0].transform.localPosition.y - space;
        Vector3 pos;
        for(int i = 0; i < frames.Count; i ++) {
            frames[i].SetActive(atives[i] == active);
            
            if(atives[i]) {
                lastY = lastY + space;
                pos = frames[i].transform.localPosition;
                pos.y = lastY;
                frames[i].transform.localPosition = pos;
            }
        }
        
        pos = topFrame.transform.localPosition;
        pos.y = lastY + space;
        topFrame.transform.localPosition = pos;
    }
}
