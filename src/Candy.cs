/*
 * A one-use sweet: after four description lines, Eat plays a sound, lowers adrenalin by 50 and
 * destroys this object 0.2 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Candy : Dialog
{
    public AudioSource sound;

    private IEnumerator Dialog()
    {
        yield return Speech("Chocolate praline Amedei,\nfrom Pisa.");
        yield return Speech("Incredibly expensive sweet\nin a pretty colourful wrapping");
        yield return Speech("Made from the very best cocoa in the\nworld and all other finest ingredients.\nHandmade and pretty exclusive.");
        yield return Speech("Probably the tastiest bonbon\nin the whole world.\n");
        var answers = new List<Answer>();
        answers.Add(new Answer("", "Don't touch", true));
        answers.Add(new Answer("Eat", "Eat", true));
        yield return Answers(answers);
    }

    private IEnumerator Eat()
    {
        sound.Play();
        CharAnimation("Use");
        GameController2.instance.Adrenalin -= 50;
        // The 0.2-second delay leaves the object in the scene briefly after the choice.
        Destroy(gameObject, 0.2f);
        yield return null;
    }
}
