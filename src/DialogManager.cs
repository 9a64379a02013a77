/*
 * Holds the shared speech bubble and answer list for all dialogues. It shows or hides them at
 * given positions and relays clicks as events to subscribed Dialog objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A happy-mood and a sad-mood prompt line.
/// </summary>
[Serializable]
public class DialogPair
{
    public string happy;
    public string sad;
}

[Serializable]
public class DialogRepository
{
    public List<DialogPair> Dialogs;
}

public class DialogManager : MonoBehaviour
{
    public enum Mood
    {
        Happy,
        Sad
    }

    public static DialogManager Instance;

    public Speech speech;
    public AnswersManager answersManager;

    /// <summary>
    /// CurrentDialog counts prompt lines two to a pair: pair k holds lines 2k (happy) and 2k + 1
    /// (sad).
    /// </summary>
    public DialogRepository repository;
    public int CurrentDialog;
    public Mood CurrentMood;
    public int tutorialLevel;

    /// <summary>
    /// Start as empty delegates, so raising them with no subscribers does nothing instead of
    /// throwing.
    /// </summary>
    public Action emptyClick = ()=>{};
    public Action<string> answerClick = (string s) => {};

    public void Awake()
    {
        Instance = this;
    }

    public void Start()
    {
        speech.gameObject.SetActive(false);
        answersManager.gameObject.SetActive(false);
    }

    public void EmptyClick()
    {
        emptyClick();
    }

    public void ShowSpeech(string text, Vector2 pos)
    {
        speech.gameObject.SetActive(true);
        speech.SetText(text);
        // Placed after activation and the text update; pos is a world position taken from the
        // speaking object.
        speech.GetComponent<Transform>().position = pos;
    }

    public void HideSpeech()
    {
        speech.gameObject.SetActive(false);
    }

    public void ShowAnswers(List<Answer> answers, Vector2 pos)
    {
        answersManager.gameObject.SetActive(true);
        answersManager.ShowDialog(answers);
        answersManager.GetComponent<Transform>().position = pos;
    }

    public void HideAnswers()
    {
        answersManager.gameObject.SetActive(false);
    }

    public void AnswerClicked(string id)
    {
        answerClick(id);
    }

    public IEnumerator ShowMoodPrompt(bool happy)
    {
        var pair = repository.Dialogs[CurrentDialog / 2];
        var clicked = false;
        Action onClick = () => clicked = true;

        emptyClick += onClick;
        ShowSpeech(happy ? pair.happy : pair.sad, speech.transform.position);
        while (!clicked)
            yield return null;
        emptyClick -= onClick;

        HideSpeech();
    }
}
