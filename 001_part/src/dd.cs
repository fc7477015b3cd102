/*
 * Draws an MP bar and its "current/max" text at fixed pixel positions on each GUI pass, from the
 * static MagicPoint; with no bar texture it only logs an error.
 */
using Boo.Lang.Runtime;

[System.Serializable]
public class dd : UnityEngine.MonoBehaviour
{
    
    public UnityEngine.Texture2D MagicPointBar;
    
    /// <summary>
    /// バーを表示しない時の背景のテクスチャ
    /// </summary>
    public UnityEngine.Texture2D EmptybarTexture;
    
    /// <summary>
    /// バーの最大値
    /// </summary>
    private int MaxRect = 300;
    
    /// <summary>
    /// プレイヤーの現在MP
    /// </summary>
    public static int MagicPoint;
    
    /// <summary>
    /// プレイヤーのMP最大値
    /// </summary>
    private int MagicPointMax = 100;

    public virtual void OnGUI()
    {
        // The bar length is worked left to right in integers, so 300 / 100 = 3 comes first:
        // MagicPoint 40 gives 120 pixels and 100 gives the full 300, while the text reads 40/100.
        if (!this.MagicPointBar) {
            UnityEngine.Debug.LogError("Assign a Texture in the inspector.");
        }
        else {
            // 画面上のバーの表示長さ = 最大長さ / MP最大値 * プレイヤーの現在MP
            int MagicBarLength = this.MaxRect / this.MagicPointMax * dd.MagicPoint;
            
            // MPのバーを描く
            UnityEngine.GUI.DrawTexture(
            new UnityEngine.Rect(800, 780, MagicBarLength, 12), this.MagicPointBar, UnityEngine.ScaleMode.StretchToFill, true);
            
            // MPのバーの横にテキストを描く（MPの現在値とMaxの値）
            UnityEngine.GUI.Label(new UnityEngine.Rect(700, 780, 100, 20), RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, dd.MagicPoint), "/"), this.MagicPointMax));
        }
    }
    
    public virtual void Main()
    {
    }
}
