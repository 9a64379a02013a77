/*
 * Fish food interaction: eating it raises adrenalin by 10, and feeding the fish, offered only
 * while the Akvarium still has its fish, lowers it by 5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FishFood : Dialog
{
    public AudioSource eat;

    private IEnumerator Dialog()
    {
        yield return Speech("Fish food");
        var answers = new List<Answer>();
        answers.Add(new Answer("", "Don't touch", true));
        answers.Add(new Answer("Eat", "Eat", true));
        // Reads isFish from the scene's Akvarium each time the dialog opens, so the option
        // disappears once the fish is eaten.
        if (FindObjectOfType<Akvarium>().isFish)
        {
            answers.Add(new Answer("Fish", "Feed the fish", true));
        }
        yield return Answers(answers);
    }

    private IEnumerator Eat()
    {
        eat.Play();
        CharAnimation("Use");
        GameController2.instance.Adrenalin += 10;
        yield return null;
    }

    private IEnumerator Fish()
    {
        CharAnimation("Use");
        GameController2.instance.Adrenalin -= 5;
        yield return null;
    }
}
