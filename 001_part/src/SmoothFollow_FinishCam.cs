/*
 * Moves this camera behind SelectCharacter.currentPlayer each frame at a fixed horizontal
 * distance, easing its yaw and height toward the aircraft's. Start sets the static target from
 * mover and currentTarget, but LateUpdate replaces target with the current player's transform
 * before using it, so a Changer switch takes effect on the next frame.
 */
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class SmoothFollow_FinishCam : UnityEngine.MonoBehaviour
{
    
    public UnityEngine.Transform[] mover;
    
    public float distance = 10f;
    
    public float height = 5f;
    
    public float heightDamping = 2.0f;
    
    public float rotationDamping = 3.0f;
    
    public UnityEngine.Transform currentTarget;
    
    private int StartPlayer;

    public static object target;

    public virtual void Start()
    {
        StartPlayer = CopyValue.CurrentPlayer;
        target = this.mover[StartPlayer - 1];
        target = this.currentTarget;
    }
    
    public virtual void LateUpdate()
    {
        target = UnityRuntimeServices.GetProperty(SelectCharacter.currentPlayer, "transform");
        object wantedRotationAngle = UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(target, "eulerAngles"), "y");
        object wantedHeight = RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(target, "position"), "y"), this.height);
        float currentRotationAngle = this.transform.eulerAngles.y;
        float currentHeight = this.transform.position.y;
        // Each frame closes the fraction rotationDamping × deltaTime of the gap, for example 3 ×
        // 0.02 = 0.06, and LerpAngle takes the short way round 360 degrees.
        currentRotationAngle = UnityEngine.Mathf.LerpAngle(currentRotationAngle, RuntimeServices.UnboxSingle(wantedRotationAngle), (float)((float)this.rotationDamping * UnityEngine.Time.deltaTime));
        currentHeight = UnityEngine.Mathf.Lerp(currentHeight, RuntimeServices.UnboxSingle(wantedHeight), (float)((float)this.heightDamping * UnityEngine.Time.deltaTime));
        UnityEngine.Quaternion currentRotation = UnityEngine.Quaternion.Euler(0f, currentRotationAngle, 0f);
        // Only yaw and height are eased: x and z sit exactly distance units behind the target
        // along the eased yaw.
        this.transform.position = ((UnityEngine.Vector3)(UnityRuntimeServices.GetProperty(target, "position")));
        this.transform.position = (this.transform.position - (currentRotation * (UnityEngine.Vector3.forward * this.distance)));
        this.transform.position = new UnityEngine.Vector3(this.transform.position.x, currentHeight, this.transform.position.z);
    }
    
    public virtual void Main()
    {
    }
}
