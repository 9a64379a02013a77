/*
 * Cactus interaction with three effects: squeezing raises adrenalin by 10, watering plays a sound
 * and lowers it by 5, and pulling a spine changes nothing here but starts the Guard's Warning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Kaktus : Dialog
{
    public AudioSource fillSound;

    private IEnumerator Dialog()
    {
        yield return Speech("Cactus");
        var answers = new List<Answer>();
        answers.Add(new Answer("", "Don't touch", true));
        answers.Add(new Answer("Touch", "Squeeze", true));
        answers.Add(new Answer("Igla", "Pull a spine out", true));
        answers.Add(new Answer("Water", "Water it", true));
        yield return Answers(answers);
    }

    private IEnumerator Touch()
    {
        CharAnimation("Use");
        GameController2.instance.Adrenalin += 10;
        yield return null;
    }

    private IEnumerator Igla()
    {
        CharAnimation("Use");
        // Yielding the Coroutine that StartCoroutine returns makes this wait until the Guard's
        // Warning finishes.
        yield return FindObjectOfType<Guard>().StartCoroutine("Warning");
    }

    private IEnumerator Water()
    {
        fillSound.Play();
        CharAnimation("Use");
        GameController2.instance.Adrenalin -= 5;
        yield return null;
    }
}
