/*
 * Handbag interaction in which every option except Don't touch ends in Makeup, which lowers
 * adrenalin by 5 and has about a 10% chance of starting the Guard's Warning; Perfume only plays a
 * sound first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bag : Dialog
{
    public AudioSource perfume;

    private IEnumerator Dialog()
    {
        yield return Speech("Handbag");
        var answers = new List<Answer>();
        answers.Add(new Answer("", "Don't touch", true));
        answers.Add(new Answer("Perfume", "Use perfume", true));
        answers.Add(new Answer("Nails", "Paint nails with lacquer", true));
        answers.Add(new Answer("Makeup", "Powder nose", true));
        // Two options share the Makeup id, so both run the same reaction.
        answers.Add(new Answer("Makeup", "Look at the universe inside", true));
        yield return Answers(answers);
    }

    private IEnumerator Makeup()
    {
        CharAnimation("Use");
        GameController2.instance.Adrenalin -= 5;
        yield return null;
        // The chance is rolled one frame after the adrenalin change.
        if (Random.value < 0.1)
        {
            yield return FindObjectOfType<Guard>().StartCoroutine("Warning");
        }
    }

    private IEnumerator Perfume()
    {
        perfume.Play();
        yield return StartCoroutine(Makeup());
    }

    private IEnumerator Nails()
    {
        yield return StartCoroutine(Makeup());
    }
}
