/*
 * Runs the bowl object, whose menu depends on isFull. When full, it offers pouring water on the
 * player, on the bodyguard or on the stones. When empty, it offers hitting and refilling. Each
 * choice plays a sound, changes HitPoints and Adrenalin on GameController.instance, and may start
 * the Agent's Warning or Angry coroutine by name. SetFull sets isFull and fades the full sprite to
 * match. Water.RefillKovsh and Stones.Wet reach this class through SetFull and Hot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class Kovsh : Dialog {
	public SpriteRenderer spriteRendererFull;
	public AudioSource spillSound, stonesSound, kickSound, fillSound;
	/// <summary>
	/// Starts true, so the first interaction shows the full-bowl menu.
	/// </summary>
	public bool isFull = true;

	/// <summary>
	/// Reads isFull when the player interacts and waits for the matching menu coroutine to finish.
	/// </summary>
	IEnumerator Dialog() {
		if (isFull) {
			yield return StartCoroutine(Full());
		} else { 
			yield return StartCoroutine(Empty());
		}
	}

	IEnumerator Full() {
		yield return Speech("Bowl of water");
		List<Answer> answers = new List<Answer>();
		// The first string of each Answer matches a coroutine name in this class; the "Don't
		// touch" entry uses an empty string.
		answers.Add(new Answer(string.Empty, "Don't touch", true));
		answers.Add(new Answer("WashSelf", "Pour water over yourself", true));
		answers.Add(new Answer("WashAgent", "Soak the bodyguard", true));
		answers.Add(new Answer("Hot", "Make more steam", true));
        yield return Answers(answers);
	}

	IEnumerator Empty() {
		yield return Speech("Empty bowl");
		List<Answer> answers = new List<Answer>();
		answers.Add(new Answer(string.Empty, "Don't touch", true));
		answers.Add(new Answer("KickAgent", "Hit the bodyguard", true));
		answers.Add(new Answer("KickSelf", "Hit yourself", true));
		// The last argument is Water.isFull, read when the menu is built, so this entry's flag
		// follows the barrel rather than the bowl.
		answers.Add(new Answer("Fill", "Fill with water from the bucket", FindObjectOfType<Water>().isFull));
        yield return Answers(answers);
	}

	IEnumerator WashSelf() {
		spillSound.Play();
		CharAnimation("Use");
		// Empties the bowl, so the next Dialog shows the empty menu.
		SetFull(false);
		GameController.instance.HitPoints += 10;
		GameController.instance.Adrenalin -= 10;
		yield return null;
	}

	IEnumerator Hot() {
		stonesSound.Play();
		CharAnimation("Use");
		SetFull(false);
		GameController.instance.Adrenalin -= 10;
		// Turns steam on through GameController and wets the stones; Posol.Steam and Venik's
		// WetVenik read that steam flag.
		GameController.instance.SetSteam(true);
		FindObjectOfType<Stones>().SetDry(false);
		yield return null;
	}

	IEnumerator KickSelf() {
		kickSound.Play();
		CharAnimation("Use");
		GameController.instance.HitPoints -= 10;
		GameController.instance.Adrenalin += 20;
		// Waits one second, then starts the Agent's Warning without waiting for it to end.
		yield return new WaitForSeconds(1);
		FindObjectOfType<Agent>().StartCoroutine("Warning");
		yield return null;
	}

	IEnumerator WashAgent() {
		spillSound.Play();
		CharAnimation("Use");
		SetFull(false);
		GameController.instance.Adrenalin += 20;
		FindObjectOfType<Agent>().StartCoroutine("Angry");
		yield return null;
	}

	IEnumerator KickAgent() {
		kickSound.Play();
		CharAnimation("Use");
		GameController.instance.Adrenalin += 20;
		FindObjectOfType<Agent>().StartCoroutine("Angry");
		yield return null;
	}

	IEnumerator Fill() {
		fillSound.Play();
		// Hands off to Water.RefillKovsh, which counts one use of the barrel and calls
		// SetFull(true) on this bowl.
		yield return FindObjectOfType<Water>().StartCoroutine("RefillKovsh");
	}

	public void SetFull(bool full) {
		isFull = full;
		// isFull changes at once, while the sprite fades to alpha 1 or 0 over 0.5 s.
		spriteRendererFull.DOFade(full ? 1 : 0, 0.5f);
	}
}
