/*
 * Runs a television menu whose two choices only change GameController2's Adrenalin: drama gives -5
 * and action gives +10. No sound, animation or state is involved.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class TV : Dialog {
	IEnumerator Dialog() {
		yield return Speech("TV");
		List<Answer> answers = new List<Answer>();
		answers.Add(new Answer(string.Empty, "Don't touch", true));
		answers.Add(new Answer("GoodMovie", "Watch drama", true));
		answers.Add(new Answer("BadMovie", "Watch action movie", true));
        yield return Answers(answers);
	}

	IEnumerator GoodMovie() {
		GameController2.instance.Adrenalin -= 5;
		yield return null;
	}

	IEnumerator BadMovie() {
		GameController2.instance.Adrenalin += 10;
		yield return null;
	}
}
