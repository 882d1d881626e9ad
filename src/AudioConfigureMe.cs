/*
 * At startup, registers this object's AudioSource components with the audio configuration under
 * the chosen type.
 */
using UnityEngine;

public class AudioConfigureMe : MonoBehaviour
{
    public GlobalConfiguration.ConfigurationType type;

    private void
    Start()
    {
        AudioConfiguration.Instance().AddAudioSource(type, GetComponents<AudioSource>());
    }
}
