/*
 * Runs tutorial step three as a coroutine: sets level 3 and a happy mood, shows the click prompt
 * after a delay, waits for a DialogManager empty click, then activates the dialog manager and ad
 * object and plays the happy mood prompt.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TutorialScreen2 : MonoBehaviour
{
    public Text tutorialText1;
    public Text clickToStart;

    public Transform ad;

    protected bool _playerClicked;

    public bool Fast;

    IEnumerator Start()
    {
        DialogManager.Instance.emptyClick += PlayerInteracted;
        DialogManager.Instance.tutorialLevel = 3;

        DialogManager.Instance.CurrentMood = DialogManager.Mood.Happy;

        tutorialText1.gameObject.SetActive(false);
        clickToStart.gameObject.SetActive(false);

        //First text appears
        yield return new WaitForSeconds(Fast ? 0.1f : 4.0f);
        clickToStart.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);

        // The flag is never cleared first, so a click made before this point passes straight
        // through.
        while (!_playerClicked)
        {
            yield return null;
        }

        DialogManager.Instance.gameObject.SetActive(true);

        //Show Tutorial
        ad.transform.gameObject.SetActive(true);

        // Show happy-mood prompt, to show the player she's being recorded when she smiles.
        yield return StartCoroutine(DialogManager.Instance.ShowMoodPrompt(true));
    }

    void PlayerInteracted()
    {
        _playerClicked = true;
    }

    IEnumerator WaitClick()
    {
        yield return new WaitForSeconds(0.5f);
        // Clearing the flag after the pause means only clicks made from then on end the wait.
        _playerClicked = false;
        while (!_playerClicked)
        {
            yield return null;
        }
    }
}
