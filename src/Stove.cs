/*
 * Runs a stove with two actions. Burning a hand costs 30 hit points, adds 60 Adrenalin, and after
 * a second waits on the Agent's Warning. Raising the temperature adds 10 Adrenalin and takes 5
 * Trust from Posol.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class Stove : Dialog {
	IEnumerator Dialog() {
		yield return Speech("Stove");
		List<Answer> answers = new List<Answer>();
		answers.Add(new Answer(string.Empty, "Don't touch", true));
		answers.Add(new Answer("Hand", "Burn hand", true));
		answers.Add(new Answer("HotUp", "Rise the temperature", true));
        yield return Answers(answers);
	}

	IEnumerator Hand() {
		CharAnimation("UseUp");
		// Fades the handprint child in over 1 s; nothing here fades it out again.
		transform.FindChild("handprint").GetComponent<SpriteRenderer>().DOFade(1, 1).SetEase(Ease.OutBounce);
		GameController.instance.Adrenalin += 60;
		GameController.instance.HitPoints -= 30;
		yield return new WaitForSeconds(1);
		yield return FindObjectOfType<Agent>().StartCoroutine("Warning");
	}

	IEnumerator HotUp() {
		CharAnimation("Use");
		GameController.instance.Adrenalin += 10;
		FindObjectOfType<Posol>().Trust -= 5;
		yield return null;
	}
}
