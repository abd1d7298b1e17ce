/*
 * Applies the saved mixer "volume" on Start. When the slider changes, it saves the value and
 * crossfades two volume icons by it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;

public class SettingsMenu : MonoBehaviour {


    public AudioMixer mixer;
    public static bool isGamePaused = false;
    public Slider slider;
    public Color coloralpha;
    public Color LessAlpha;
    public Image volume0;
    public Image volume1;
    public GameObject PauseMenuUI;


    private void Start()
    {
        mixer.SetFloat("volume",PlayerPrefs.GetFloat("volume"));

    }
    public void setSliderValue()
    {
        slider.value = PlayerPrefs.GetFloat("volume");
        // alpha = −value/40. So −20 gives 0.5 to both icons, 0 gives 0 and 1, and −40 gives 1 and
        // 0. Alphas stay within 0–1 only for values from −40 to 0.
        float volumeAlpha = (slider.value * -1 / 40);
        coloralpha.a = volumeAlpha;
        volume0.color = coloralpha;
        volumeAlpha = 1-volumeAlpha;
        coloralpha.a = volumeAlpha;
        volume1.color = coloralpha;
    }

    public void SetVolume(float _volume)
    {
        mixer.SetFloat("volume", _volume);
        PlayerPrefs.SetFloat("volume",_volume);
        // The fade is derived from slider.value rather than _volume, so it tracks the slider, not
        // the argument.
        float volumeAlpha = (slider.value * (-1) / 40);
        coloralpha.a = volumeAlpha;
        volume0.color = coloralpha;
        volumeAlpha = 1 - volumeAlpha;
        coloralpha.a = volumeAlpha;
        volume1.color = coloralpha;
    }
}
