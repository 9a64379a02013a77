/*
 * Runs a lightbulb with a one-way state. While the bulb works, the player can break it; afterwards
 * the only option is cutting yourself on it. Both actions cost hit points, raise Adrenalin and
 * wait for the Agent's Warning coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class Light : Dialog {

	public AudioSource breakSound;
	/// <summary>
	/// Only Damage sets this to false, and nothing in this class sets it back to true.
	/// </summary>
	public bool working = true;

	IEnumerator Dialog() {
		if (working) {
			yield return Speech("Lightbulb");
			List<Answer> answers = new List<Answer>();
			answers.Add(new Answer(string.Empty, "Don't touch", true));
			answers.Add(new Answer("Damage", "Break", true));
            yield return Answers(answers);
		} else { 
			yield return Speech("Broken lightbulb");
			List<Answer> answers = new List<Answer>();
			answers.Add(new Answer(string.Empty, "Don't touch", true));
			answers.Add(new Answer("Damage2", "Cut yourself", true));
            yield return Answers(answers);
		}
	}

	IEnumerator Damage() {
		breakSound.Play();
		working = false;
		// Fades out the child named Glow and tints the bulb to 70% grey, both over 0.5 s with a
		// bounce ease.
		transform.FindChild("Glow").GetComponent<SpriteRenderer>().DOFade(0, 0.5f).SetEase(Ease.InBounce);
		GetComponent<SpriteRenderer>().DOColor(new Color(0.7f, 0.7f, 0.7f), 0.5f).SetEase(Ease.InBounce);
		// Fades the Player sprite to half alpha and back: two yoyo loops of 0.3 s each.
		GameObject.FindGameObjectWithTag("Player").GetComponent<SpriteRenderer>().DOFade(0.5f, 0.3f).SetLoops(2, LoopType.Yoyo);
		CharAnimation("UseUp");
		GameController.instance.HitPoints -= 30;
		GameController.instance.Adrenalin += 100;
		// Waits for the Agent's Warning to end before the closing line is spoken.
		yield return FindObjectOfType<Agent>().StartCoroutine("Warning");
		yield return Speech("Why so dark and who the hell is touching my butt?!");
	}

	IEnumerator Damage2() {
		CharAnimation("UseUp");
		GameController.instance.HitPoints -= 10;
		GameController.instance.Adrenalin += 20;
		yield return FindObjectOfType<Agent>().StartCoroutine("Warning");
	}
}
