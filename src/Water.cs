/*
 * Runs a water barrel that holds three uses. UseWater counts each wash, bowl refill or besom soak,
 * empties the barrel on the third and resets the count. Refill makes it full again. The menu
 * offers washing while not Washed, refilling Kovsh while the bowl is empty, and refilling the
 * barrel while it is empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class Water : Dialog {

	public SpriteRenderer spriteRendererFull;
	/// <summary>
	/// Uses since the barrel was last emptied: 0, 1 or 2. Reaching 3 empties it and resets the
	/// count to 0.
	/// </summary>
	public int refillCount = 0;
	public AudioSource washSound, fillSound;
	public bool isFull = true;

	IEnumerator Dialog() {
		yield return Speech("Water");
		List<Answer> answers = new List<Answer>();
		answers.Add(new Answer(string.Empty, "Don't touch", true));
		if (!GameController.instance.Washed && isFull) {
			// The enclosing check already requires isFull, so this entry's flag is always true.
			answers.Add(new Answer("Wash", "Wash your face", isFull));
		}
		if (!FindObjectOfType<Kovsh>().isFull) {
			// Offered whenever the bowl is empty; enabled only while the barrel is full.
			answers.Add(new Answer("RefillKovsh", "Fill the bowl with water", isFull));	
		}
		if (!isFull) {
			answers.Add(new Answer("Refill", "Take water from the barrel", true));
		}
        yield return Answers(answers);
	}

	IEnumerator Wash() {
		washSound.Play();
		CharAnimation("Use");
		UseWater();
		GameController.instance.HitPoints += 10;
		GameController.instance.Adrenalin -= 50;
		GameController.instance.Washed = true;
		yield return Speech("*Water is so relaxing...*");
		yield return Speech("*Concentrate! Mission is in progress\nI have to stay nervous*");
		yield return Speech("*Better rise my adrenalin level\nDammit. Should I break a finger?*");
		yield return null;
	}

	/// <summary>
	/// Kovsh.Fill starts this coroutine by name and waits for it.
	/// </summary>
	IEnumerator RefillKovsh() {
		fillSound.Play();
		UseWater();
		FindObjectOfType<Kovsh>().SetFull(true);
		yield return null;
	}

	IEnumerator Refill() {
		fillSound.Play();
		SetFull(true);
		yield return null;
	}

	public void UseWater() {
		// For example, from full: Wash makes it 1, RefillKovsh makes it 2, and Venik.DoWet makes
		// it 3, which empties the barrel and resets the count to 0.
		refillCount++;
		if (refillCount == 3) {
			SetFull(false);
			refillCount = 0;
		}
	}

	void SetFull(bool full) {
		isFull = full;
		spriteRendererFull.DOFade(full ? 1 : 0, 0.3f);
	}
}
