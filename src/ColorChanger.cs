/*
 * Binds four sliders to the "_HSVAAdjust" vector of the material last given, with x, y, z and w
 * fed by the hue, saturation, brightness and alpha sliders. SetMaterial loads the vector into the
 * sliders, colorUpdate writes the sliders back, and resetfun zeroes both.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorChanger : MonoBehaviour
{
	private Material changemat;

	public static ColorChanger obj;

	public Slider hue_slider;

	public Slider saturation_slider;

	public Slider bright_slider;

	public Slider alpha_slider;

	private void Awake()
	{
		obj = this;
	}

	public void SetMaterial(Material mat)
	{
		changemat = mat;
		Vector4 hsva = mat.GetVector("_HSVAAdjust");
		hue_slider.value = hsva.x;
		saturation_slider.value = hsva.y;
		bright_slider.value = hsva.z;
		alpha_slider.value = hsva.w;
	}

	public void colorUpdate()
	{
		// Until SetMaterial has run, slider changes have no effect.
		if (changemat != null)
		{
			changemat.SetVector("_HSVAAdjust", new Vector4(hue_slider.value, saturation_slider.value, bright_slider.value, alpha_slider.value));
		}
	}

	public void resetfun()
	{
		if (changemat != null)
		{
			hue_slider.value = 0f;
			saturation_slider.value = 0f;
			bright_slider.value = 0f;
			alpha_slider.value = 0f;
			changemat.SetVector("_HSVAAdjust", new Vector4(hue_slider.value, saturation_slider.value, bright_slider.value, alpha_slider.value));
		}
	}
}
