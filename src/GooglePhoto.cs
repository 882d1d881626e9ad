/*
 * Polls the remote user's image once per second, starting after one second, and shows it whenever
 * one is returned.
 */
using UnityEngine;
using UnityEngine.UI;

public class GooglePhoto : MonoBehaviour {

    public Image image;

    void Start()
    {
        InvokeRepeating("UpdatePhoto", 1, 1);
    }

    void UpdatePhoto()
    {
        Sprite sprite = RemoteUser.GetImage();
        // A null result keeps whatever sprite was shown before.
        if (sprite != null)
        {
            image.sprite = sprite;
        }
    }
}
