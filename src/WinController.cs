/*
 * Its Start coroutine waits one frame and does nothing else.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WinController : MonoBehaviour
{
    IEnumerator Start()
    {
        yield return null;
    }
}
