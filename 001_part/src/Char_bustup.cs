/*
 * Shows the portrait texture for the static charNumber and, whenever that number changes, slides
 * and fades it in.
 */
#pragma warning disable 109

using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Char_bustup : MonoBehaviour
{
	public Texture2D[] charTexture;

	public static int charNumber;

	public Color charColor;

	private int PreviousCharNumber;

	public virtual void Start()
	{
		charNumber = 0;
		int z = 200;
		Vector3 position = guiTexture.transform.position;
		position.z = z;
		guiTexture.transform.position = position;
		guiTexture.color = charColor;
	}

	public virtual void Update()
	{
		guiTexture.texture = charTexture[charNumber];
		print("charNumber=" + charNumber);
		// PreviousCharNumber starts at -1, so the first Update also runs the fade.
		if (PreviousCharNumber != charNumber)
		{
			StartCoroutine(FadeIn());
			PreviousCharNumber = charNumber;
		}
	}

	public virtual IEnumerator FadeIn()
	{
		Color Vcolor = new Color();
		int Hpos = new int();
		Hpos = -300;
		float fade = 0.1f;
		// fade runs 0.1 to 0.5 in 0.05 steps, nine passes; Hpos loses 10, 15 and so on up to 50,
		// ending near -570, while grey colour and alpha rise with fade.
		while (fade < 0.55f)
		{
			Hpos = (int)(Hpos - fade * 100);
			Vcolor = new Color(fade, fade, fade, fade);
			int pixelInset = Hpos;
			Rect pixelInset2 = guiTexture.pixelInset;
			pixelInset2.x = pixelInset;
			guiTexture.pixelInset = pixelInset2;
			guiTexture.color = Vcolor;
			yield return new WaitForSeconds(0.01f);
			fade += 0.05f;
		}
	}

	public virtual void Main()
	{
	}

	public Char_bustup()
	{
		PreviousCharNumber = -1;
	}
}
