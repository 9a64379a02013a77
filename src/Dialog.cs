/*
 * Base for scripted conversations. A subclass supplies a coroutine named Dialog, which runs when
 * the character arrives and sends DialogDefault; character movement stays blocked until it
 * finishes. Speech and Answers show text or choices through DialogManager and yield until the
 * player clicks or picks, using the click and answer events subscribed at Start. A picked answer's
 * id is then started as a coroutine by name, so ids must match coroutine methods on the subclass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dialog : MonoBehaviour
{
    protected bool _playerClicked;
    protected bool _playerAnswered;
    protected string _playersAnswerId;

    DialogManager manager;
    protected Vector2 SpeechPosition, AnswersPosition;

    protected void Start()
    {
        // The object needs children named SpeechPosition and AnswersPosition. Their world
        // positions place the speech bubble and the answer list.
        SpeechPosition = transform.FindChild("SpeechPosition").position;
        AnswersPosition = transform.FindChild("AnswersPosition").position;
        manager = FindObjectOfType<DialogManager>();
        manager.emptyClick += PlayerInteracted;
        manager.answerClick += PlayerAnswered;
    }

    void DialogDefault()
    {
        StartCoroutine(DialogDefaultCoroutine());
    }

    IEnumerator DialogDefaultCoroutine()
    {
        FindObjectOfType<CharMove>().blockMovements = true;
        yield return StartCoroutine("Dialog");
        FindObjectOfType<CharMove>().blockMovements = false;
    }

    protected void ShowSpeech(string text)
    {
        manager.ShowSpeech(text, SpeechPosition);
    }

    protected void HideSpeech()
    {
        manager.HideSpeech();
    }

    protected void ShowAnswers(List<Answer> answers)
    {
        manager.ShowAnswers(answers, AnswersPosition);
    }

    protected void HideAnswers()
    {
        manager.HideAnswers();
    }

    [Obsolete]
    protected void BlockMove()
    {

    }

    [Obsolete]
    protected void UnblockMove()
    {

    }

    protected void CharAnimation(string anim)
    {
        FindObjectOfType<CharMove>().StartAnimation(anim);
    }

    IEnumerator WaitClick()
    {
        // Clicks during the first 0.3 seconds are discarded, because the flag is cleared only
        // after the pause.
        yield return new WaitForSeconds(0.3f);
        _playerClicked = false;
        while (!_playerClicked)
            yield return null;
    }

    IEnumerator WaitAnswer()
    {
        yield return new WaitForSeconds(0.3f);
        _playerAnswered = false;

        while (!_playerAnswered)
            yield return null;
    }

    IEnumerator WaitAnswerOrClick()
    {
        _playerAnswered = false;
        _playerClicked = false;

        while (!_playerClicked && !_playerAnswered)
            yield return null;
    }

    void PlayerInteracted()
    {
        _playerClicked = true;
    }

    void PlayerAnswered(string answerId)
    {
        _playersAnswerId = answerId;
        _playerAnswered = true;
    }

    protected Coroutine Speech(string text)
    {
        return StartCoroutine(StandardSpeech(text));
    }

    IEnumerator StandardSpeech(string text)
    {
        ShowSpeech(text);
        yield return StartCoroutine("WaitClick");
        HideSpeech();
    }

    protected Coroutine Answers(List<Answer> answers)
    {
        return StartCoroutine(StandardAnswers(answers));
    }

    IEnumerator StandardAnswers(List<Answer> answers)
    {
        ShowAnswers(answers);
        yield return StartCoroutine("WaitAnswer");

        HideAnswers();
        
        // A null or empty id ends the branch. Otherwise the coroutine with that name runs, and
        // this step waits for it to finish.
        if(!string.IsNullOrEmpty(_playersAnswerId))
            yield return StartCoroutine(_playersAnswerId);
    }
}
