/*
 * Keeps a speech bubble sized to its first child plus 20 units in width and height each frame, and
 * sets the child Text's string.
 */
using UnityEngine;
using UnityEngine.UI;

public class Speech : MonoBehaviour
{
    private RectTransform _rectChild;
    private Text _textComp;

    // Use this for initialization
    void Awake()
    {
        _rectChild = transform.GetChild(0).GetComponent<RectTransform>();
        _textComp = GetComponentInChildren<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        RectTransform parent = GetComponent<RectTransform>();
        // A 100x40 child gives 120x60.
        parent.sizeDelta = _rectChild.sizeDelta + new Vector2(20, 20);
    }

    public void SetText(string text)
    {
        _textComp.text = text;
    }
}
