/*
 * Sits on each level entry in the scrolling menu. When a collider tagged "selectlevel" enters, the
 * entry parses its own object name as a level number and checks it against saved progress. It then
 * either enables the play button and reports the level to MenuController, or dims and disables the
 * button. Leaving the selector clears the selection, dims the button and fades the entry.
 * Brightening and fading run in coroutines after a 0.01 s wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OnLevelTextTrigger : MonoBehaviour
{

    MenuController mc;
    GameObject playButton;
    // Use this for initialization
    void Start()
    {
        playButton = GameObject.Find("startTheGame");
        // mc is looked up only in the scene named "start", and both trigger handlers call it.
        if (SceneManager.GetActiveScene().name == "start")
        {
            mc = Camera.main.GetComponent<MenuController>();
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D collision)
    {

        switch (collision.tag)
        {
            case "selectlevel":
                int levelNum;
                // TryParse leaves levelNum at 0 when the name is not a whole number.
                int.TryParse(transform.name, out levelNum);

                // Same unlock rule as MenuController.loadScene: with levelcompleted 4, entries 1
                // to 5 are selectable and 6 onward are dimmed.
                if (PlayerPrefs.GetInt("levelcompleted") + 1 == levelNum || (PlayerPrefs.GetInt("levelcompleted") >= levelNum && levelNum != 0))
                {
                    // Color is a struct, so it is copied, changed and assigned back for the change
                    // to take effect.
                    Color alpha = playButton.GetComponent<Image>().color;
                    alpha.a = 1;
                    playButton.GetComponent<Image>().color = alpha;
                    playButton.GetComponent<Button>().interactable = true;
                    // The string form of StartCoroutine passes the entry's GameObject as the
                    // single argument.
                    StartCoroutine("setAlphaColor", transform.gameObject);
                    // Shows this level's goal and best time, and may raise saved progress if the
                    // record beats the goal.
                    mc.setLevelSelected(levelNum);
                }
                else
                {
                    playButton.GetComponent<Button>().interactable = false;
                    Color alpha = playButton.GetComponent<Image>().color;
                    alpha.a = 0.5f;
                    playButton.GetComponent<Image>().color = alpha;
                }

                break;
        }
    }
    /// <summary>
    /// Brightens the entry to full alpha. For entries tagged "icon", children and grandchildren
    /// with a SpriteRenderer take the entry's whole colour, not just its alpha.
    /// </summary>
    IEnumerator setAlphaColor(GameObject _GO)
    {
        yield return new WaitForSeconds(0.01f);
        if (_GO.GetComponent<SpriteRenderer>() != null)
        {
            Color alpha = _GO.GetComponent<SpriteRenderer>().color;
            alpha.a = 1;
            _GO.GetComponent<SpriteRenderer>().color = alpha;
            if (_GO.transform.childCount > 0)
            {
                if (_GO.transform.tag == "icon")
                {
                    for (int i = 0; i < _GO.transform.childCount; i++)
                    {
                        if (_GO.GetComponent<SpriteRenderer>() != null)
                        {
                            // The child receives the parent's full colour, so any tint of its own
                            // is replaced.
                            _GO.transform.GetChild(i).GetComponent<SpriteRenderer>().color = alpha; ;

                        }
                        if (_GO.transform.GetChild(i).childCount > 0)
                        {
                            for (int j = 0; j < _GO.transform.GetChild(i).childCount; j++)
                            {
                                if (_GO.transform.GetChild(i).transform.GetChild(j).GetComponent<SpriteRenderer>() != null)
                                {
                                    _GO.transform.GetChild(i).transform.GetChild(j).GetComponent<SpriteRenderer>().color = alpha;
                                }
                            }
                        }
                    }
                }
            }
        }
        else if (_GO.GetComponent<TextMesh>() != null)
        {
            // Entries without a SpriteRenderer but with a TextMesh get full text alpha instead.
            Color alpha = _GO.GetComponent<TextMesh>().color;
            alpha.a = 1;
            _GO.GetComponent<TextMesh>().color = alpha;
        }
    }
    /// <summary>
    /// Mirrors setAlphaColor to dim an entry: sprites and icon children drop to alpha 0.4, text to
    /// 0.2.
    /// </summary>
    IEnumerator setAlphaColorNull(GameObject _GO)
    {
        yield return new WaitForSeconds(0.01f);
        if (_GO.GetComponent<SpriteRenderer>() != null)
        {
            Color alpha = _GO.GetComponent<SpriteRenderer>().color;
            alpha.a = 0.4f;
            _GO.GetComponent<SpriteRenderer>().color = alpha;
            if (_GO.transform.childCount > 0)
            {
                if (_GO.transform.tag == "icon")
                {

                    for (int i = 0; i < _GO.transform.childCount; i++)
                    {
                        if (_GO.GetComponent<SpriteRenderer>() != null)
                        {
                            _GO.transform.GetChild(i).GetComponent<SpriteRenderer>().color = alpha; ;

                        }

                        if (_GO.transform.GetChild(i).childCount > 0)
                        {
                            for (int j = 0; j < _GO.transform.GetChild(i).childCount; j++)
                            {
                                if (_GO.transform.GetChild(i).transform.GetChild(j).GetComponent<SpriteRenderer>() != null)
                                {
                                    _GO.transform.GetChild(i).transform.GetChild(j).GetComponent<SpriteRenderer>().color = alpha;
                                }
                            }

                        }
                    }
                }
            }
        }
        else if (_GO.GetComponent<TextMesh>() != null)
        {
            Color alpha = _GO.GetComponent<TextMesh>().color;
            alpha.a = 0.2f;
            _GO.GetComponent<TextMesh>().color = alpha; ;
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {

        switch (collision.tag)
        {
            case "selectlevel":

                mc.deselectTable();

                // Level 0 clears the labels and sets levelSelected to 0, which loadScene rejects
                // while levelcompleted is 0 or more.
                mc.setLevelSelected(0);
                StartCoroutine("setAlphaColorNull", transform.gameObject);

                // The button is dimmed to half alpha and made non-interactive until another
                // unlocked entry enters.
                playButton.GetComponent<Button>().interactable = false;
                Color alpha = playButton.GetComponent<Image>().color;
                alpha.a = 0.5f;
                playButton.GetComponent<Image>().color = alpha;
                break;
        }
    }

}
