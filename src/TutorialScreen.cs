using System.Collections;
using UnityEngine;

public class TutorialScreen : MonoBehaviour
{
    public UnityEngine.UI.Text tutorialText1;
    public UnityEngine.UI.Text tutorialText2;
    public UnityEngine.UI.Text clickToStart;

    public Transform hp;
    public Transform ad;

    protected bool _playerClicked;

    public bool Fast;

    IEnumerator Start()
    {
        DialogManager.Instance.emptyClick += PlayerInteracted;
        // Randomly choose a dialog pair to start with.
        int dialog = Random.Range(0, DialogManager.Instance.repository.Dialogs.Count) * 2;
        // Initialize dialog index and tutorial-specific flag.
        DialogManager.Instance.CurrentDialog = dialog;
        DialogManager.Instance.tutorialLevel = 1;

        DialogManager.Instance.CurrentMood = DialogManager.Mood.Happy;
        hp.gameObject.SetActive(true);
        ad.gameObject.SetActive(false);

        tutorialText1.gameObject.SetActive(false);
        tutorialText2.gameObject.SetActive(false);
        clickToStart.gameObject.SetActive(false);

        //First text appears
        yield return new WaitForSeconds(Fast ? 0.1f : 4.0f);
        clickToStart.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);

        while (!_playerClicked)
        {
            yield return null;
        }

        DialogManager.Instance.gameObject.SetActive(true);

        // Show happy-mood prompt, to show the player she's being recorded when she smiles.
        yield return StartCoroutine(DialogManager.Instance.ShowMoodPrompt(true));

        DialogManager.Instance.CurrentMood = DialogManager.Mood.Sad;
        // We're going to talk about Dolls. Set the level to something higher than last time.
        DialogManager.Instance.tutorialLevel = 2;

        // Show sad-mood prompt, to let the player know they need to unfrown.
        yield return StartCoroutine(DialogManager.Instance.ShowMoodPrompt(false));
    }

    void PlayerInteracted()
    {
        _playerClicked = true;
    }

    IEnumerator WaitClick()
    {
        yield return new WaitForSeconds(0.5f);
        _playerClicked = false;
        while (!_playerClicked)
        {
            yield return null;
        }
    }
}
