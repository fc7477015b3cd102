/*
 * Copies the selected player's hitPoints into the static damage every frame. CharacterDamage reads
 * that value for its thresholds, and it is drawn as a four-digit counter that turns red below 100.
 */
using System;
using UnityEngine;

[Serializable]
public class Damagemeter : MonoBehaviour {
	
	public GUISkin mainskin;
	public static int damage;
	private object previousCount ;
	private CharacterDamage CharacterDamage ;
	
	public virtual void Start () {}
	
	public virtual void Update () {
		var obgect = (GameObject)SelectCharacter.currentPlayer;
        CharacterDamage = (CharacterDamage)obgect.GetComponent("CharacterDamage");	
		damage = this.CharacterDamage.hitPoints ;
	}
	
	public virtual void OnGUI () {
		GUI.skin = mainskin;
		
		if(damage >= 100)GUI.contentColor = Color.white;
		else GUI.contentColor = Color.red;
		
		// Pads the value to four digits, so 7 shows as 0007, 45 as 0045 and 300 as 0300. Values
		// above 999 are printed unpadded.
		if(damage <= 9) GUI.Label(new Rect(Screen.width -120, Screen.height - 144 + 78,128, 32), "000" + damage);
		else if(damage <= 99 && damage > 9)GUI.Label(new Rect(Screen.width -120, Screen.height - 144 + 78,128, 32), "00" + damage);
		else if(damage <= 999 && damage > 99)GUI.Label(new Rect(Screen.width -120, Screen.height - 144 + 78,128, 32), "0" + damage);
		else if(damage > 999)GUI.Label(new Rect(Screen.width -120, Screen.height - 144 + 78,128, 32), damage + "");
	}
}
