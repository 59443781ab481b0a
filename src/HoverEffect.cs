/*
 * Swaps the material's main texture to HoverTexture while the pointer is over the collider, and
 * back to NormalTexxture when it leaves. A texture that is not assigned leaves the current one
 * unchanged.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
[DisallowMultipleComponent]
public class HoverEffect : MonoBehaviour {
    public Texture NormalTexxture;
    public Texture HoverTexture;
    void OnMouseOver() {
        if (HoverTexture) {
            GetComponent<Renderer>().material.mainTexture = HoverTexture;
        }
    }
    void OnMouseExit() {
        if (NormalTexxture) {
            GetComponent<Renderer>().material.mainTexture = NormalTexxture;
        }
    }
}
