/*
 * Keeps eleven screen-space name tags (GUITextures) placed over the screen positions of the static
 * target transforms, or parks them off screen. Awake hides every tag, Start pushes the pixel inset
 * of every object tagged "Enemytag" far to the left, and Update then places each tag every frame
 * according to the shared static tagFlag. Tags pair with targets by index: Nametag with target0,
 * Nametag1 with target1, and so on through Nametag10 with target10. Because the targets and
 * tagFlag are static, every instance of this component reads the same values.
 */
using System;
 using Boo.Lang;
 using UnityEngine;
 using UnityScript.Lang;

[Serializable]
public class Name_tag_script : MonoBehaviour
{
	/// <summary>
	/// Assigned in the scene; Awake and the tagFlag 0 branch of Update use each of the eleven tags
	/// without a null check, so all of them must be set.
	/// </summary>
	public GUITexture Nametag;
	public GUITexture Nametag1;
	public GUITexture Nametag2;
	public GUITexture Nametag3;
	public GUITexture Nametag4;
	public GUITexture Nametag5;
	public GUITexture Nametag6;
	public GUITexture Nametag7;
	public GUITexture Nametag8;
	public GUITexture Nametag9;
	public GUITexture Nametag10;
	public float maxTargetDistance = 1000f;
	public Camera mainCamera;
	/// <summary>
	/// Shared switch that Update reads every frame: 1 makes tags follow their targets, 0 parks them
	/// all, and any other value leaves them where they last were.
	/// </summary>
	public static int tagFlag = 1;
	public static Transform[] target;
	/// <summary>
	/// Static, so a target set here applies to every instance; a null or destroyed target gets its
	/// tag parked rather than shown.
	/// </summary>
	public static Transform target0;
	public static Transform target1;
	public static Transform target2;
	public static Transform target3;
	public static Transform target4;
	public static Transform target5;
	public static Transform target6;
	public static Transform target7;
	public static Transform target8;
	public static Transform target9;
	public static Transform target10;
	public static Transform target11;
	/// <summary>
	/// Parks each tag at -1000 on every axis, far outside the 0..1 viewport range, so none shows
	/// before its target is placed, and sets active to false on each tag's GUITexture.
	/// </summary>
	public virtual void Awake()
	{
		Nametag.transform.position = new Vector3(-1000, -1000, -1000);
		Nametag1.transform.position = new Vector3(-1000, -1000, -1000);
		Nametag2.transform.position = new Vector3(-1000, -1000, -1000);
		Nametag3.transform.position = new Vector3(-1000, -1000, -1000);
		Nametag4.transform.position = new Vector3(-1000, -1000, -1000);
		Nametag5.transform.position = new Vector3(-1000, -1000, -1000);
		Nametag6.transform.position = new Vector3(-1000, -1000, -1000);
		Nametag7.transform.position = new Vector3(-1000, -1000, -1000);
		Nametag8.transform.position = new Vector3(-1000, -1000, -1000);
		Nametag9.transform.position = new Vector3(-1000, -1000, -1000);
		Nametag10.transform.position = new Vector3(-1000, -1000, -1000);
		Nametag.guiTexture.active = false;
		Nametag1.guiTexture.active = false;
		Nametag2.guiTexture.active = false;
		Nametag3.guiTexture.active = false;
		Nametag4.guiTexture.active = false;
		Nametag5.guiTexture.active = false;
		Nametag6.guiTexture.active = false;
		Nametag7.guiTexture.active = false;
		Nametag8.guiTexture.active = false;
		Nametag9.guiTexture.active = false;
		Nametag10.guiTexture.active = false;
	}

	/// <summary>
	/// Unity runs Start after Awake; this sets only the x of each "Enemytag" object's pixel inset
	/// to -3000, so its rectangle is drawn well left of the screen while width, height and y keep
	/// their values, and each such object needs a GUITexture.
	/// </summary>
	public virtual void Start()
	{
		int i = 0;
		GameObject[] enemyTags = GameObject.FindGameObjectsWithTag("Enemytag");
		for (int count = enemyTags.Length; i < count; i += 1)
		{
			int hiddenX = -3000;
			Rect inset = enemyTags[i].guiTexture.pixelInset;
			inset.x = hiddenX;
			enemyTags[i].guiTexture.pixelInset = inset;
		}
	}

	/// <summary>
	/// Only the tagFlag 1 branch tests each tag for null before using it.
	/// </summary>
	public virtual void Update()
	{
		if (tagFlag == 1) {
			// The else binds to the inner if, so with a missing tag nothing happens, and with a
			// missing or destroyed target, or one behind the camera, the tag is parked while it
			// stays active.
			if (Nametag) if (target0 && Camera.main.WorldToViewportPoint(target0.position).z > 0) {
				// Setting active to true on each visible frame undoes the false set in Awake; the
				// parking branch never sets it back.
				Nametag.guiTexture.active = true;
				// Viewport space puts the visible area in 0..1 for x and y, the same space a
				// GUITexture position uses; a target behind the camera gets negative z.
				Nametag.transform.position = Camera.main.WorldToViewportPoint(target0.position);
			} else Nametag.transform.position = new Vector3(-1000, -1000, -1000);
			// Same pattern for each remaining pair; for example, a target straight ahead at the
			// screen centre 10 units away gives a viewport point of (0.5, 0.5, 10), so z passes
			// the test and the tag sits at mid-screen.
			if (Nametag1) if (target1 && Camera.main.WorldToViewportPoint(target1.position).z > 0) {
				Nametag1.guiTexture.active = true;
				Nametag1.transform.position = Camera.main.WorldToViewportPoint(target1.position);
			} else Nametag1.transform.position = new Vector3(-1000, -1000, -1000);
			if (Nametag2) if (target2 && Camera.main.WorldToViewportPoint(target2.position).z > 0) {
				Nametag2.guiTexture.active = true;
				Nametag2.transform.position = Camera.main.WorldToViewportPoint(target2.position);
			} else Nametag2.transform.position = new Vector3(-1000, -1000, -1000);
			if (Nametag3) if (target3 && Camera.main.WorldToViewportPoint(target3.position).z > 0) {
				Nametag3.guiTexture.active = true;
				Nametag3.transform.position = Camera.main.WorldToViewportPoint(target3.position);
			} else Nametag3.transform.position = new Vector3(-1000, -1000, -1000);
			if (Nametag4) if (target4 && Camera.main.WorldToViewportPoint(target4.position).z > 0) {
				Nametag4.guiTexture.active = true;
				Nametag4.transform.position = Camera.main.WorldToViewportPoint(target4.position);
			} else Nametag4.transform.position = new Vector3(-1000, -1000, -1000);
			if (Nametag5) if (target5 && Camera.main.WorldToViewportPoint(target5.position).z > 0) {
				Nametag5.guiTexture.active = true;
				Nametag5.transform.position = Camera.main.WorldToViewportPoint(target5.position);
			} else Nametag5.transform.position = new Vector3(-1000, -1000, -1000);
			if (Nametag6) if (target6 && Camera.main.WorldToViewportPoint(target6.position).z > 0) {
				Nametag6.guiTexture.active = true;
				Nametag6.transform.position = Camera.main.WorldToViewportPoint(target6.position);
			} else Nametag6.transform.position = new Vector3(-1000, -1000, -1000);
			if (Nametag7) if (target7 && Camera.main.WorldToViewportPoint(target7.position).z > 0) {
				Nametag7.guiTexture.active = true;
				Nametag7.transform.position = Camera.main.WorldToViewportPoint(target7.position);
			} else Nametag7.transform.position = new Vector3(-1000, -1000, -1000);
			if (Nametag8) if (target8 && Camera.main.WorldToViewportPoint(target8.position).z > 0) {
				Nametag8.guiTexture.active = true;
				Nametag8.transform.position = Camera.main.WorldToViewportPoint(target8.position);
			} else Nametag8.transform.position = new Vector3(-1000, -1000, -1000);
			if (Nametag9) if (target9 && Camera.main.WorldToViewportPoint(target9.position).z > 0) {
				Nametag9.guiTexture.active = true;
				Nametag9.transform.position = Camera.main.WorldToViewportPoint(target9.position);
			} else Nametag9.transform.position = new Vector3(-1000, -1000, -1000);
			if (Nametag10) if (target10 && Camera.main.WorldToViewportPoint(target10.position).z > 0) {
				Nametag10.guiTexture.active = true;
				Nametag10.transform.position = Camera.main.WorldToViewportPoint(target10.position);
			} else Nametag10.transform.position = new Vector3(-1000, -1000, -1000);
		}
		else if (tagFlag == 0) {
			// Parks every tag at the same off-screen point Awake uses, leaving active as it is, so
			// tags stay hidden until tagFlag returns to 1.
			Nametag.transform.position = new Vector3(-1000, -1000, -1000);
			Nametag1.transform.position = new Vector3(-1000, -1000, -1000);
			Nametag2.transform.position = new Vector3(-1000, -1000, -1000);
			Nametag3.transform.position = new Vector3(-1000, -1000, -1000);
			Nametag4.transform.position = new Vector3(-1000, -1000, -1000);
			Nametag5.transform.position = new Vector3(-1000, -1000, -1000);
			Nametag6.transform.position = new Vector3(-1000, -1000, -1000);
			Nametag7.transform.position = new Vector3(-1000, -1000, -1000);
			Nametag8.transform.position = new Vector3(-1000, -1000, -1000);
			Nametag9.transform.position = new Vector3(-1000, -1000, -1000);
			Nametag10.transform.position = new Vector3(-1000, -1000, -1000);
		}
	}

}
