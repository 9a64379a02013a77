/*
 * Runs the steaming stones. Wet is enabled by Kovsh.isFull and starts Kovsh.Hot, which calls
 * SetDry(false) back on this object. Once the stones are wet, Search is added if
 * GameController.CanFindStone allows it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class Stones : Dialog {

	public SpriteRenderer spriteRendererWet;
	public AudioSource kickSound;
	public bool isDry = true;

	IEnumerator Dialog() {
		yield return Speech("Stones");
		List<Answer> answers = new List<Answer>();
		answers.Add(new Answer(string.Empty, "Don't touch", true));
		answers.Add(new Answer("Throw", "Throw in the guard", true));
		answers.Add(new Answer("Wet", "Pour water on stones", FindObjectOfType<Kovsh>().isFull));
        if (!isDry && GameController.instance.CanFindStone()) {
            answers.Add(new Answer("Search", "Pick up a weird stone", true));
        }
        yield return Answers(answers);
	}

	IEnumerator Throw() {
		kickSound.Play();
		CharAnimation("Use");
		GameController.instance.Adrenalin += 20;
		yield return new WaitForSeconds(1);
		yield return FindObjectOfType<Agent>().StartCoroutine("Angry");
	}

	IEnumerator Wet() {
		// Starts Hot on the Kovsh object so the coroutine runs there, and waits for it.
		yield return FindObjectOfType<Kovsh>().StartCoroutine("Hot");
	}

    IEnumerator Search() {
        GameController.instance.FindStone();
        yield return Speech("You've found a weird stone");
    }

	public void SetDry(bool dry) {
		isDry = dry;
		// The wet overlay's alpha is the inverse of dry: 1 when wet, 0 when dry.
		spriteRendererWet.DOFade(dry ? 0 : 1, 0.5f);
	}
}
