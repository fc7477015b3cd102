/*
 * Holds tachometer textures and a skin, but OnGUI draws nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class guitacho : MonoBehaviour
{
	public GUISkin mainskin;
	public Texture2D needleTexture;
	public Texture tacho_texture;

	public guitacho()
	{
	}

	public void OnGUI()
	{
	}
}
