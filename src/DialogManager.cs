/*
 * Holds the shared speech bubble and answer list for all dialogues. It shows or hides them at
 * given positions and relays clicks as events to subscribed Dialog objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DialogManager : MonoBehaviour
{
    public Speech speech;
    public AnswersManager answersManager;

    /// <summary>
    /// Start as empty delegates, so raising them with no subscribers does nothing instead of
    /// throwing.
    /// </summary>
    public Action emptyClick = ()=>{};
    public Action<string> answerClick = (string s) => {};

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
}
