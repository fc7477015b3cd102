/*
 * Reveals a text one character every letterPause seconds and draws what has been revealed in a GUI
 * label each frame. Start types the default text; AddText swaps in new text and starts another
 * typing coroutine, which stops any older one.
 */
using UnityEngine;
using System.Collections;

public class TypeWriter_effect : MonoBehaviour {

    
    public GUISkin gSkin;

    public float letterPause = 0.05f; /* Frame display speed */

    public string word = "The majority of mainland Europe have already fallen into the power of [neuroi] in 1944. To attempt the breakthrough of the situation, every country in the world plans one large counteroffensive strategy. The 501st union army integration combat Airlines mass [STRIKE WITCHES] came to organize three, and to be going to invite promising, young [uicchi] in a top ace and the future in each country as part of the war potential for that. The nature as ..the.. belonging.. [uicchi] of rare [i] is expected by one schoolgirl (in such and the Fuso imperial country) as for [atta] [miyafuji] [] and the scout is done by the teacher and [bio] Sakamoto of [STRIKE WITCHES]. The fight was disliked because of the trauma of the father's death at first it came to realize the role that I had to play to defend people in the war, and to join the line of battle with the striker unit that was able to be called father's inheritance though it was [] that refused the enlistment. "; /* Content that is displayed  */
	   
	string currentWord = string.Empty;
	
	void Start () {
		StartCoroutine(TypeText(word));
		 /* Content display start */
	}

    public void AddText(string newText)
    {
        word = newText;
        StartCoroutine(TypeText(word));
    }

    IEnumerator TypeText(string compareWord)
    {
        foreach (char letter in word.ToCharArray())
        {
            // A newer AddText call changed word, so this older run ends before its next letter.
            if(word != compareWord)
                break;
            // Never cleared, so new text is appended after what was already shown.
            currentWord += letter;
			yield return new WaitForSeconds(letterPause);
        }
    }

    void OnGUI()
    {
        if (gSkin)
            GUI.skin = gSkin;
        else
            Debug.Log("StartMenuGUI : GUI Skin object missing!");
        // A fixed 1000 by 800 label at 50,50, drawn whether or not a skin is set.
        GUI.Label(new Rect(50,50,1000,800) ,currentWord);
	}
}
