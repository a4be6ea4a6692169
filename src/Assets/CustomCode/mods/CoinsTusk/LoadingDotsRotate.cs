/*
 * Spins this object clockwise in 45-degree steps, one step every periodSec seconds, for as long as
 * it is active.
 */
using UnityEngine;
using System.Collections;


public class LoadingDotsRotate : MonoBehaviour
{

    public float periodSec = 0.1f;

    void Awake () {
        StartCoroutine (Rotate45 ());
    }

    IEnumerator Rotate45() {
        transform.Rotate (new Vector3(0, 0, 1), -45);
        yield return new WaitForSeconds(periodSec);
        StartCoroutine (Rotate45 ());
    }


}
