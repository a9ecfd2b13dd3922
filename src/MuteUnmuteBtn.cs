/*
 * Toggles background music with a button whose press shrinks it and whose release flips the mute
 * state, saves it under "Muted" and swaps the icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuteUnmuteBtn : MonoBehaviour
{
    public Sprite Mute;
    public Sprite Unmute;

    bool Muted;
    public Image Pic;

    float StartScale;
    public AudioSource Music;

    void Start()
    {
        // Music always starts first, and a saved mute then stops it through FormScreen; when
        // unmuted, FormScreen is not called, so Pic keeps its editor sprite.
        Music.GetComponent<AudioMusicController>().StartMusic();
        if (PlayerPrefs.GetInt("Muted") != 1)
        {
            Muted = false;
        }
        else
        {
            Muted = true;
            FormScreen();
        }

        StartScale = GetComponent<RectTransform>().localScale.x;
    }

    public void FormScreen()
    {
        if (Muted)
        {
            PlayerPrefs.SetInt("Muted", 1);
            Pic.sprite = Mute;

            Music.Stop();
        }
        else
        {
            PlayerPrefs.SetInt("Muted", 0);
            Pic.sprite = Unmute;
            Music.Play();
        }

    }

    public void DownState()
    {
        // The pressed state is 95% of the scale read in Start.
        GetComponent<RectTransform>().localScale = new Vector2(StartScale * 0.95f, StartScale * 0.95f);
    }

    public void UpStateState()
    {
        GetComponent<RectTransform>().localScale = new Vector2(StartScale, StartScale);
        Muted = !Muted;
        FormScreen();
    }

}
