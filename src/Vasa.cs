/*
 * Runs a pitcher that uses GameController2. Watering the cactus plays the fill sound and lowers
 * Adrenalin by 5. Drinking plays the eat sound and waits for the Guard's Warning to finish.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class Vasa : Dialog {

	public AudioSource eatSound, fillSound;

	IEnumerator Dialog() {
        yield return Speech("Pitcher");
		List<Answer> answers = new List<Answer>();
		answers.Add(new Answer(string.Empty, "Don't touch", true));
		answers.Add(new Answer("Kaktus", "Water cactus", true));
		answers.Add(new Answer("Drink", "Drink", true));
        yield return Answers(answers);
	}

	IEnumerator Kaktus() {
		fillSound.Play();
		CharAnimation("Use");
		GameController2.instance.Adrenalin -= 5;
		yield return null;
	}

	IEnumerator Drink() {
		eatSound.Play();
		CharAnimation("Use");
		yield return FindObjectOfType<Guard>().StartCoroutine("Warning");
	}
}
