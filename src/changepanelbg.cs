/*
 * Thirty seconds after start, shows one object for one second and then hides it, once per start.
 */
using UnityEngine;
using System.Collections;

public class changepanelbg : MonoBehaviour {
    

    public GameObject objectToActivate12;

    void Start()
    {
        StartCoroutine(ActivationRoutine());
        
    }

    IEnumerator ActivationRoutine()
    {
        yield return new WaitForSeconds(30);
        objectToActivate12.SetActive(true);

        yield return new WaitForSeconds(1);
        objectToActivate12.SetActive(false);

    }
}
