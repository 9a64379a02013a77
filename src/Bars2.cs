/*
 * Shows GameController2.instance's adrenaline as one bar, tweening the shown value over one second
 * whenever it changes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Bars2 : MonoBehaviour
{
    float _referenceAdrenalin;
    public float VisualAdrenalin;

    public Image adBarImage;

    void Start ()
    {
        _referenceAdrenalin = GameController2.instance.Adrenalin;
        VisualAdrenalin = _referenceAdrenalin;
    }
	
	// Update is called once per frame
	void Update ()
	{

	    if (_referenceAdrenalin != GameController2.instance.Adrenalin)
	    {
	        _referenceAdrenalin = GameController2.instance.Adrenalin;
            DOTween.To(() => VisualAdrenalin, x => VisualAdrenalin = x, _referenceAdrenalin, 1).SetEase(Ease.OutBounce);
        }

	    // The bar is inverted: adrenaline 0 fills it fully and 100 empties it, so 30 gives a fill
	    // of 0.7.
	    adBarImage.fillAmount = 1 - Mathf.Clamp(VisualAdrenalin / 100, 0, 1);
    }
}
