/*
 * Builds one button per answer from a prefab under this object and passes a clicked answer's id on
 * to the DialogManager. Answer is the value type that carries each choice's id, label and whether
 * its button can be pressed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public struct Answer
{
    public string id;
    public string label;
    public bool active;

    public Answer(string id, string label, bool active = true)
    {
        this.id = id;
        this.label = label;
        this.active = active;
    }
}


public class AnswersManager : MonoBehaviour
{
    public GameObject AnswerPrefab;
    DialogManager _dialogManager;

    // Use this for initialization
    void Start()
    {
        _dialogManager = FindObjectOfType<DialogManager>();
    }

    public void ShowDialog(List<Answer> answers)
    {
        // Earlier answer buttons are destroyed first, so each call shows only the new list.
        foreach (Transform child in transform)
            Destroy(child.gameObject);

        foreach (var answer in answers)
        {
            // Copy of the loop value that the click listener captures, so each button reports its
            // own answer id.
            var answerCopy = answer;
            var answerObject = Instantiate(AnswerPrefab);

            answerObject.transform.SetParent(transform);
            answerObject.transform.localScale = new Vector3(1, 1, 1);
            answerObject.transform.GetComponentInChildren<Text>().text = answer.label;
            answerObject.transform.GetComponentInChildren<Button>().interactable = answer.active;
            answerObject.transform.GetComponentInChildren<Button>().onClick.AddListener(()=>AnswerClicked(answerCopy.id));
        }
    }

    void AnswerClicked(string id)
    {
        _dialogManager.AnswerClicked(id);
    }
}
