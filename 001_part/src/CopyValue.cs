/*
 * Holds the static CurrentPlayer and keeps this object alive across scene loads.
 */
using System;
using UnityEngine;

[Serializable]
public class CopyValue : MonoBehaviour {
  	public static int CurrentPlayer;
	
  	public virtual void Awake () {//スクリプトのアウェイク関数であらかじめ定義
    	DontDestroyOnLoad(this);//ステージチェンジの際にデータを保持し引き継ぐための記述
  	}
}
