/*
 * Walks the character horizontally toward a clicked object and turns the avatar toward the
 * direction of travel. On arrival it sets the avatar's facing and sends the object a DialogDefault
 * message to start its dialogue. Other scripts set blockMovements to ignore clicks and trigger
 * animations through StartAnimation.
 */
using System;
using DG.Tweening;
using UnityEngine;

[SelectionBase]
public class CharMove : MonoBehaviour
{
    public Animator _walkAnimation;
    Vector3 _startPos;
    bool _moving;
    public Transform Avatar;

    float _targetX;
    bool _targetMirror;
    GameObject _target;
    public float speedX;
    public bool blockMovements;

	// Use this for initialization
	void Start ()
	{
	    DOTween.defaultEaseType = Ease.Linear;
        _startPos = transform.position;
	}
	
	// Update is called once per frame
	void Update()
	{
	    if (_moving)
	    {
	        var xDiff = _targetX - transform.position.x;
	        var xDiffSpeed = speedX*Time.deltaTime;

	        // Caps the step at speedX times the frame time, so the final step lands on the target.
	        // For example, speedX 2 at 0.016 s moves at most 0.032 per frame.
	        xDiff = Mathf.Clamp(xDiff, -xDiffSpeed, xDiffSpeed);
            transform.Translate(new Vector3(xDiff, 0));

	        if (Math.Abs(transform.position.x - _targetX)<0.0001f)
	        {
	            StopMove();
	            EndMove();
	        }

	    }
	}

    public void MoveTo(GameObject target)
    {
        if (blockMovements)
            return;

        _target = target;

        // A child named PlayerPosition marks where to stand, and the facing on arrival is mirrored
        // when that point lies right of the object. Without that child, the object's own position
        // is the target.
        var playerPos = target.transform.FindChild("PlayerPosition");
        if (playerPos == null)
            playerPos = target.transform;
        _targetMirror = playerPos.position.x > target.transform.position.x;

        _targetX = playerPos.position.x;

        if (_targetX != transform.position.x)
        {
            var lookRight = _targetX < transform.position.x;
            Avatar.DOScaleX(lookRight ? -1 : 1, 0.2f);
        }

        StopMove();

        _moving = true;
        _walkAnimation.SetBool("Moving", true);
        _walkAnimation.transform.localPosition = Vector3.zero;
    }

    void EndMove()
    {
        Avatar.DOScaleX(_targetMirror ? -1 : 1, 0.2f);
        _target.SendMessage("DialogDefault");
    }

    void StopMove()
    {
        _moving = false;
        _walkAnimation.SetBool("Moving", false);
    }

    public void StartAnimation(string anim)
    {
        _walkAnimation.SetTrigger(anim);
    }
}
