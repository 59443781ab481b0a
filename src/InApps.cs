/*
 * Publishes this component through the static mee once its Start has run.
 */
using UnityEngine;

public class InApps : MonoBehaviour {

    public static InApps mee;
    void Start()
    {
        mee = this;
    }
}
