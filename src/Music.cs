/*
 * Runs a phonograph that uses GameController2 for Adrenalin. TurnOn lowers Adrenalin and starts
 * PlayMusic without waiting for it. After two seconds it waits on the Guard's Warning.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class Music : Dialog {

	public bool turnedOn = false;

	IEnumerator Dialog() {
        yield return Speech("Phonograph");
		List<Answer> answers = new List<Answer>();
		answers.Add(new Answer(string.Empty, "Don't touch", true));
		// The flag is !turnedOn, so it is false while PlayMusic is still running.
		answers.Add(new Answer("TurnOn", "Play a record", !turnedOn));
		answers.Add(new Answer("Crazy", "Put head into horn", true));
        yield return Answers(answers);
	}


	IEnumerator TurnOn() {
		CharAnimation("Use");
		turnedOn = true;
		GameController2.instance.Adrenalin -= 20;
		StartCoroutine("PlayMusic");
		yield return new WaitForSeconds(2);
		yield return FindObjectOfType<Guard>().StartCoroutine("Warning");
	}

	IEnumerator Crazy() {
		CharAnimation("Use");
		GameController2.instance.Adrenalin += 10;
		yield return null;
	}

	/// <summary>
	/// Plays for 12 s, fades out over 0.5 s, waits 1 s, then clears turnedOn. Volume is set back to
	/// 1 first because the previous fade left it at 0.
	/// </summary>
	IEnumerator PlayMusic() {
		GetComponent<AudioSource>().volume = 1;
		GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(12);
		GetComponent<AudioSource>().DOFade(0, 0.5f);
		yield return new WaitForSeconds(1);
		turnedOn = false;
		yield return null;
	}
}
