/*
 * Plays the opening. Frame 1 fades in over 3 s, and a white flash rises from 9 s. At 10 s a
 * detonation sound plays and the flash fades out. The voice track starts at 12 s, and subtitles
 * change at fixed times measured from the start of the voice track. After the subtitles, the
 * three mission images fade in one per second. Input reaches Click only after the subtitles
 * finish, and _briefingFinished marks when all mission images are shown.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class IntroController : MonoBehaviour
{
    public AudioSource speechAudioSource;
    public SpriteRenderer frame1, frame2, frame3;
    public SpriteRenderer mission1, mission2, mission3;
    public Image flash;
    public Text subtitles;

    // Use this for initialization
    IEnumerator Start()
    {
        frame1.color = new Color(1, 1, 1, 0);
        frame2.color = new Color(1, 1, 1, 0);

        frame1.DOColor(new Color(1, 1, 1, 1), 3);

        // WaitForTimer waits until an absolute time since level load, or since the voice track
        // once it plays, not for a duration, so 9 here means 9 s after the scene started.
        yield return WaitForTimer(9);

        flash.color = new Color(1, 1, 1, 0);
        flash.DOColor(new Color(1, 1, 1, 1), 2);
        yield return WaitForTimer(10);

        AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>("Dark100_Stone_detonates"), new Vector3(0, 0, 0));


        flash.DOColor(new Color(1, 1, 1, 0), 2);

        yield return WaitForTimer(12);

        speechAudioSource.Play();
        _voiceStart = Time.timeSinceLevelLoad;

        StartCoroutine(Subtitles());
    }

    IEnumerator Subtitles()
    {
        yield return WaitForTimer(1);

        subtitles.text = "I'll tell you how it happened for the first time";

        yield return WaitForTimer(4);

        subtitles.text = "Everything went awfully wrong that day";

        yield return WaitForTimer(7);

        subtitles.text = "I couldn't control it";

        yield return WaitForTimer(9);

        subtitles.text = "I was just so nervous";

        yield return WaitForTimer(12);
        subtitles.text = "That guy was totaly shocked";

        yield return WaitForTimer(14);

        subtitles.text = "when my superpower showed itself";

        yield return WaitForTimer(16);
        subtitles.text = "Stupid, useless superpower";

        // The only relative wait in this sequence: the line shown at 16 s is cleared at about 18
        // s, and the next WaitForTimer(19) still resumes at 19 s.
        yield return new WaitForSeconds(2);

        subtitles.text = string.Empty;

        yield return WaitForTimer(19);
        subtitles.text = "Years passed, and here I am";

        yield return WaitForTimer(21);
        subtitles.text = "Still with my superpower out of control";

        yield return WaitForTimer(25);
        subtitles.text = "I'm working for Intelligence assessment";

        yield return WaitForTimer(28);
        subtitles.text = "And my current assignment is to get access";

        yield return WaitForTimer(30);
        subtitles.text = "to the system of mass destruction weapon";

        yield return new WaitForSeconds(3);

        _introFinished = true;

        StartCoroutine(Briefing());
    }

    bool _introFinished, _briefingFinished;
    float _voiceStart;

    IEnumerator Briefing()
    {
        subtitles.text = string.Empty;

        mission1.DOColor(new Color(1, 1, 1, 1), 1);
        yield return new WaitForSeconds(1);

        mission2.DOColor(new Color(1, 1, 1, 1), 1);
        yield return new WaitForSeconds(1);

        mission3.DOColor(new Color(1, 1, 1, 1), 1);
        yield return new WaitForSeconds(1);

        _briefingFinished = true;
    }

    Coroutine WaitForTimer(float timer)
    {
        return StartCoroutine(WaitForTimerCoroutine(timer));
    }

    IEnumerator WaitForTimerCoroutine(float timer)
    {

        // Returns at once if that time has already passed, so a late call adds no delay.
        while (Time.timeSinceLevelLoad - _voiceStart < timer)
            yield return null;

    }

    public void Update()
    {
        // Any held key calls Click on every frame once the subtitles have ended.
        if (Input.anyKey && _introFinished)
            Click();
    }
}
