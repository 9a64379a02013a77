/*
 * Aquarium interaction that offers watching or eating the fish only while isFish is true; eating
 * clears isFish, fades the fish sprite and awaits the Guard's Warning, while watching does so only
 * rarely.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Akvarium : Dialog
{
    public AudioSource eatSound;
    public bool isFish = true;

    private IEnumerator Dialog()
    {
        yield return Speech("Aquarium");
        var answers = new List<Answer>();
        answers.Add(new Answer("", "Do nothing", true));
        if (isFish)
        {
            answers.Add(new Answer("Watch", "Watch", true));
            answers.Add(new Answer("Eat", "Eat", true));
        }
        yield return Answers(answers);
    }

    /// <summary>
    /// Random.value &lt; 0.1 gives about a one-in-ten chance of a Warning one second later.
    /// </summary>
    private IEnumerator Watch()
    {
        GameController2.instance.Adrenalin -= 5;
        if (Random.value < 0.1)
        {
            yield return new WaitForSeconds(1);
            yield return FindObjectOfType<Guard>().StartCoroutine("Warning");
        }
        yield return null;
    }

    private IEnumerator Eat()
    {
        eatSound.Play();
        CharAnimation("Use");
        KillFish();
        yield return FindObjectOfType<Guard>().StartCoroutine("Warning");
        yield return null;
    }

    /// <summary>
    /// Fades the child named Fish to alpha 0 over one second; FishFood also reads isFish and drops
    /// its feeding option afterwards.
    /// </summary>
    private void KillFish()
    {
        isFish = false;
        transform.FindChild("Fish").GetComponent<SpriteRenderer>().DOFade(0, 1);
    }
}
