using UnityEngine;

/// <summary>
/// Sits on the menu music's AudioSource object.
/// </summary>
public class AudioMusicController : MonoBehaviour
{
    public void StartMusic()
    {
        GetComponent<AudioSource>().Play();
    }
}
