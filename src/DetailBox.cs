/*
 * Shows the sprite at a given index of textures in a single image, hidden on Awake and by HideAll.
 */
using UnityEngine;
using UnityEngine.UI;

public class DetailBox : MonoBehaviour
{
	public Image img;

	public Sprite[] textures;

	public static DetailBox instace;

	private void Awake()
	{
		instace = this;
		HideAll();
	}

	public void ShowDetilOf(int i)
	{
		HideAll();
		img.gameObject.SetActive(true);
		img.sprite = textures[i];
	}

	public void HideAll()
	{
		img.gameObject.SetActive(false);
	}
}
