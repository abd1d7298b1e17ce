/*
 * Pauses and resumes a level by freezing Time.timeScale, stopping audio with pitch 0 and toggling
 * the pause UI. It can also return to the menu. isGamePaused is static, so every instance shares
 * it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class PauseTheGame : MonoBehaviour {
    public AudioSource audio;
    public AudioMixer mixer;
    public static bool isGamePaused = false;
    public GameObject PauseMenuUI;
    GameObject Button;

    void Awake()
    {
        Button = GameObject.Find("Button");
        audio = GetComponent<AudioSource>();
        // Requires an AudioSource on this object routed to an AudioMixer group.
        mixer = audio.outputAudioMixerGroup.audioMixer;
    }
    void Start()
    {
        mixer.SetFloat("volume", PlayerPrefs.GetFloat("volume"));
    }
    public void LevelSelect()
    {
        // buildIndex − 1 is saved as the menu page that MenuController scrolls to on arrival.
        PlayerPrefs.SetInt("gotopage", SceneManager.GetActiveScene().buildIndex-1);
        SceneManager.LoadScene("start");
    }
    public void Resume()
    {
        Button.SetActive(true);
        isGamePaused = false;
        PauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        audio.pitch= 1f;
    }
    public void Pause()
    {
        Button.SetActive(false);
        // Pitch 0 halts the source's playback alongside the frozen time.
        audio.pitch = 0f;
        isGamePaused = true;
        PauseMenuUI.SetActive(true);
        Time.timeScale = 0f;
    }
}
