/*
 * Draws the current moveairplane.attackMode as "mode " plus its value, using the main skin, near
 * the lower left; at 768 pixels high the label sits at y 702.
 */
using Boo.Lang.Runtime;

[System.Serializable]
public class Status : UnityEngine.MonoBehaviour
{
    
    public UnityEngine.GUISkin mainskin;
    
    public UnityEngine.GUIStyle gameOverText;
    
    public static bool ContinueFlg;

    public virtual void OnGUI()
    {
        UnityEngine.GUI.skin = this.mainskin;
        UnityEngine.GUI.contentColor = UnityEngine.Color.white;
        UnityEngine.GUI.Label(new UnityEngine.Rect(16, (UnityEngine.Screen.height - 144) + 78, 320, 32), RuntimeServices.op_Addition("mode ", moveairplane.attackMode));
    }
    
    public virtual void Main()
    {
    }
}
