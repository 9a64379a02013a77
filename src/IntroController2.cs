/*
 * Plays the second intro: two subtitle lines three seconds apart after a three-second pause, then
 * two mission images fading in a second apart. Only after that does any key load Scene2 with a
 * one-second black fade.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class IntroController2 : MonoBehaviour
{
    public SpriteRenderer mission1, mission2;
    public Text subtitles;

    // Use this for initialization
    IEnumerator Start()
    {
        // Made transparent first, so the fades start from invisible.
        mission1.color = new Color(1, 1, 1, 0);
        mission2.color = new Color(1, 1, 1, 0);

        subtitles.color = new Color(1, 1, 1, 0);

        yield return new WaitForSeconds(3);

        subtitles.color = new Color(1, 1, 1, 1);
        subtitles.text = "After that I decided not to use my superpower anymore";
        yield return new WaitForSeconds(3);

        subtitles.text = "Afraid of my superpower, afraid to hurt people, hah";
        yield return new WaitForSeconds(3);

        subtitles.text = string.Empty;

        mission1.DOColor(new Color(1, 1, 1, 1), 1);

        yield return new WaitForSeconds(1);

        mission2.DOColor(new Color(1, 1, 1, 1), 1);

        yield return new WaitForSeconds(1);

        _briefingFinished = true;
    }

    bool _briefingFinished;

    public void Click()
    {
        if (_briefingFinished)
            AutoFade.LoadLevel("Scene2", 1f, 1f, Color.black);
    }

    public void Update()
    {
        // A held key calls Click on every frame; Click ignores it until the briefing is done.
        if (Input.anyKey)
            Click();
    }
}
