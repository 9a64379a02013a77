/*
 * Runs a besom whose dry or wet state picks its menu. Soaking uses water from Water and wets the
 * besom. Bathing needs GameController steam, turns steam off, marks Washed and dries the besom.
 * Sprinkling the guard also dries it. Posol.Steam reads isDry and calls SetDry as well.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class Venik : Dialog {

	public Sprite spriteDry, spriteWet;
	public AudioSource waterSound, useSound, kickSound;
	public bool isDry = true;

	IEnumerator Dialog() {
		if (isDry) {
			yield return StartCoroutine(DryVenik());
		} else {
			yield return StartCoroutine(WetVenik());
		}
	}

	IEnumerator DryVenik() {
		yield return Speech("Dry basom");
		List<Answer> answers = new List<Answer>();
		answers.Add(new Answer(string.Empty, "Don't touch", true));
		// The flag is Water.isFull, read when the menu is built.
		answers.Add(new Answer("DoWet", "Soak it in bowl of water", FindObjectOfType<Water>().isFull));
		answers.Add(new Answer("DamageSelf", "Hit yourself", true));
        yield return Answers(answers);
	}

	IEnumerator WetVenik() {

		yield return Speech("Wet basom");
		List<Answer> answers = new List<Answer>();
		answers.Add(new Answer(string.Empty, "Don't touch", true));
		// Without steam, the same Steam entry is added with flag false and a note in its label.
		if (GameController.instance.Steam) {
			answers.Add(new Answer("Steam", "Bathe with basom", true));
		} else {
			answers.Add(new Answer("Steam", "Bathe with basom (No steam)", false));
		}
		answers.Add(new Answer("DamageAgent", "Sprinkle the guard", true));
        yield return Answers(answers);
	}

	IEnumerator DamageSelf() {
		useSound.Play();
		CharAnimation("Use");
		GameController.instance.Adrenalin += 30;
		GameController.instance.HitPoints -= 15;
		yield return new WaitForSeconds(1);
		// Warning is started but not awaited, so this coroutine ends right after.
		FindObjectOfType<Agent>().StartCoroutine("Warning");
	}

	IEnumerator DamageAgent() {
		kickSound.Play();
		CharAnimation("Use");
		GameController.instance.Adrenalin += 30;
		FindObjectOfType<Agent>().StartCoroutine("Angry");
		SetDry(true);
		yield return null;
	}

	IEnumerator Steam() {
		useSound.Play();
		CharAnimation("Use");
		GameController.instance.Adrenalin += 30;
		GameController.instance.HitPoints -= 10;
		// Uses up the steam, so another bath or Posol.Steam needs steam turned on again.
		GameController.instance.SetSteam(false);
		GameController.instance.Washed = true;
		SetDry(true);
		yield return new WaitForSeconds(1);

	}

	IEnumerator DoWet() {
		waterSound.Play();
		CharAnimation("Use");
		SetDry(false);
		// Counts as one of the barrel's three uses.
		FindObjectOfType<Water>().UseWater();
		yield return null;
	}

	public void SetDry(bool dry) {
		isDry = dry;
		// Swaps the sprite outright rather than fading it.
		GetComponent<SpriteRenderer>().sprite = dry ? spriteDry : spriteWet;
	}
}
