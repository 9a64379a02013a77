/*
 * Scales a scene object up 5% on hover, unless the character's movements are blocked, and sends
 * the character walking to it on click.
 */
using DG.Tweening;
using UnityEngine;

public class ActiveObject : MonoBehaviour
{
    /// <summary>
    /// Scale captured at Start; hovering targets 1.05 times it, so repeated hovers never compound.
    /// </summary>
    Vector3 _scale;
    CharMove _char;

    public void Start()
    {
        _scale = transform.localScale;
        _char = GameObject.FindObjectOfType<CharMove>();
    }

    public void OnMouseEnter()
    {
        if(!_char.blockMovements)
            transform.DOScale(_scale * 1.05f, 0.1f);
    }

    public void OnMouseExit()
    {
        transform.DOScale(_scale, 0.1f);
    }

    public void OnMouseDown()
    {
        CharMove charMove = GameObject.FindObjectOfType<CharMove>();
        
        charMove.MoveTo(this.gameObject);
    }
}
