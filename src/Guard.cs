/*
 * Models a guard whose trust starts at 100, is clamped to 0..100, and is lowered by Warning, which
 * Akvarium, Bag, Computer and Kaktus start by name. Warning takes 10 trust, then picks a small,
 * normal or big panic from the new value, each adding more adrenalin on GameController2. The
 * player can raise trust with jokes and up to two flirts, or lower it by being rude.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Guard : Dialog
{
    private int _trust = 100;
    public int Trust
    {
        get
        {
            return _trust;
        }
        // As in Agent, the raw value is compared before clamping, so at 100 a +10 joke still fires
        // Smile while the stored value stays 100.
        set
        {
            if (value > _trust)
            {
                GetComponent<Animator>().SetTrigger("Smile");
            }
            else if (value < _trust)
            {
                GetComponent<Animator>().SetTrigger("Angry");
            }
            _trust = Mathf.Clamp(value, 0, 100);
        }
    }

    /// <summary>
    /// Mood line thresholds: above 85 is relaxed, above 65 is nervous, and anything lower is
    /// suspicious; for example, 80 gives the nervous line.
    /// </summary>
    private IEnumerator Dialog()
    {
        if (Trust > 85)
        {
            yield return Speech("*The guard looks relaxed*");
        }
        else if (Trust > 65)
        {
            yield return Speech("*The guard looks a bit nervous*");
        }
        else
        {
            yield return Speech("*The guard is suspecting something*");
        }
        var answers = new List<Answer>();
        answers.Add(new Answer("", "Don't touch", true));
        answers.Add(new Answer("Smile", "Joke", true));
        // The third argument here is _inLove < 2, while every other answer passes true; it turns
        // false after Love has run twice.
        answers.Add(new Answer("Love", "Flirt", _inLove < 2));
        answers.Add(new Answer("Angry", "Be rude", true));
        yield return Answers(answers);
    }

    private IEnumerator Smile()
    {
        Trust += 10;
        GameController2.instance.Adrenalin += 5;
        yield return null;
    }

    /// <summary>
    /// Counts completed Love runs; 0 picks the first flirt lines, and any later value picks the
    /// second set.
    /// </summary>
    private int _inLove = 0;
    private IEnumerator Love()
    {
        Trust += 30;
        GameController2.instance.Adrenalin += 10;
        if (_inLove == 0)
        {
            yield return Speech("*Light smile and a little\nwink makes him relax*");
            yield return Speech("Hey girl, what're you doin' after work?");
        }
        else
        {
            yield return Speech("*Brushed our hands accidently.\nHe starts forgetting about his boss*");
            yield return Speech("Maybe we should have dinner together?");
            yield return Speech("*Better stop flirting,\nI don't need another stalker*");
        }
        _inLove++;
        yield return null;
    }

    private IEnumerator Angry()
    {
        Trust -= 10;
        GameController2.instance.Adrenalin += 10;
        yield return null;
    }

    private bool _warnTutorial = false;
    private bool _panicTutorial = false;
    /// <summary>
    /// The panic level is chosen from trust after the 10-point loss. For example, 90 becomes 80 and
    /// gives SmallPanic, 70 becomes 60 and gives NormalPanic, and 60 becomes 50 and gives BigPanic.
    /// </summary>
    private IEnumerator Warning()
    {
        Trust -= 10;
        if (Trust > 75)
        {
            yield return StartCoroutine(SmallPanic());
        }
        else if (Trust > 55)
        {
            yield return StartCoroutine(NormalPanic());
        }
        else
        {
            yield return StartCoroutine(BigPanic());
        }
        if (!_warnTutorial)
        {
            _warnTutorial = true;
            yield return Speech("*He becomes nervous. Better\ncalm him down\nbefore he rings the alarm*");
        }
        yield return null;
    }

    /// <summary>
    /// Random.Range(0, 3) yields 0, 1 or 2, one per line; the adrenalin rise (10 here, 20 in
    /// NormalPanic, 30 in BigPanic) happens before the line is spoken.
    /// </summary>
    private IEnumerator SmallPanic()
    {
        GameController2.instance.Adrenalin += 10;
        switch (Random.Range(0, 3))
        {
            case 0:
                yield return Speech("Shouldn't you go home, sweetie?");
                break;
            case 1:
                yield return Speech("Workaholism is dangerous");
                break;
            case 2:
                yield return Speech("Work day is already over");
                break;
        }
    }

    private IEnumerator NormalPanic()
    {
        GameController2.instance.Adrenalin += 20;
        switch (Random.Range(0, 3))
        {
            case 0:
                yield return Speech("I can get fired for this!");
                break;
            case 1:
                yield return Speech("Stop messing around and check your mail");
                break;
            case 2:
                yield return Speech("Hurry up!\nYou really don't want to run into boss");
                break;
        }
    }

    private IEnumerator BigPanic()
    {
        GameController2.instance.Adrenalin += 30;
        switch (Random.Range(0, 3))
        {
            case 0:
                yield return Speech("Something is wrong in here\nBetter call boss");
                break;
            case 1:
                yield return Speech("You're acting really weird.\nI better tell about this");
                break;
            case 2:
                yield return Speech("You are planning something!\nI don't want to be your accomplice");
                break;
        }
        // One-time hint, shown only on the first BigPanic.
        if (!_panicTutorial)
        {
            _panicTutorial = true;
            yield return Speech("*Oh shit, he's loosing patience*");
        }
    }
}
