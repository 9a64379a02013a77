/*
 * Drives the hit point and adrenaline fill bars from GameController.instance. When a stored value
 * changes, the shown value eases toward it over one second with a bouncing tween.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Bars : MonoBehaviour
{
    /// <summary>
    /// Last values read from GameController. Comparing against them each frame means a tween starts
    /// once per change, not on every frame.
    /// </summary>
    float _referenceHitPoints, _referenceAdrenalin;
    public float VisualHitPoints, VisualAdrenalin;

    public Image hpBarImage, adBarImage;

    void Start ()
    {
        _referenceHitPoints = GameController.instance.HitPoints;
        _referenceAdrenalin = GameController.instance.Adrenalin;

        VisualHitPoints = _referenceHitPoints;
        VisualAdrenalin = _referenceAdrenalin;
    }
	
	// Update is called once per frame
	void Update ()
	{
	    if (_referenceHitPoints != GameController.instance.HitPoints)
	    {
	        _referenceHitPoints = GameController.instance.HitPoints;
            DOTween.To(() => VisualHitPoints, x => VisualHitPoints = x, _referenceHitPoints, 1).SetEase(Ease.OutBounce);
        }

	    if (_referenceAdrenalin != GameController.instance.Adrenalin)
	    {
	        _referenceAdrenalin = GameController.instance.Adrenalin;
            DOTween.To(() => VisualAdrenalin, x => VisualAdrenalin = x, _referenceAdrenalin, 1).SetEase(Ease.OutBounce);
        }

	    // Values are treated as 0 to 100; 50 gives a fill of 0.5, and anything outside that range
	    // is clamped.
	    hpBarImage.fillAmount = Mathf.Clamp(VisualHitPoints / 100, 0, 1);
	    adBarImage.fillAmount = Mathf.Clamp(VisualAdrenalin / 100, 0, 1);
    }
}
