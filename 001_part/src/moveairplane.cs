using System;
using UnityEngine;

/// <summary>
/// Flies the aircraft that is SelectCharacter.currentPlayer (every aircraft carries it): the arrow keys pitch
/// and turn it, its speed eases toward TopSpeed, and touching the ground crashes it. The statics are the
/// flight and stage state that the instruments, timers and stage flow read.
/// </summary>
[Serializable]
public class moveairplane : MonoBehaviour
{
	// 0 flying, 1 game over, 2 crashed
	public static int gameover;
	// 0 playing, 1 the boss is down, 2 stage over
	public static int stageclear;
	public static int DamageFull;
	public static int Total_Score;
	public static int rotationx;
	public static float rotationy;
	public static float rotationz;
	public static float airplaneangley;
	public static float speed;
	public static float TopSpeed = 1000;
	public static int attackMode;
	public float pitchSpeed = 60;
	public float turnSpeed = 60;
	public float acceleration = 0.5f;
	// World units flown per second for each unit of speed.
	public float speedScale = 0.05f;
	private Vector3 startPosition;
	private Quaternion startRotation;

	public virtual void Start()
	{
		// Statics survive a level reload, so they are reset here; a continued stage starts clean.
		gameover = 0;
		stageclear = 0;
		DamageFull = 0;
		Total_Score = 0;
		speed = 0;
		TopSpeed = 1000;
		// The old level's sensors are gone without a trigger exit.
		groundtrigger.triggered = sensorrear.pi = sensorfront.pg = sensorfrontup.ph = 0;
		startPosition = transform.position;
		startRotation = transform.rotation;
	}

	public virtual void Update()
	{
		if (SelectCharacter.currentPlayer != gameObject) return;
		if (gameover == 0)
		{
			Quaternion turn = Quaternion.Euler(0, Input.GetAxis("Horizontal") * turnSpeed * Time.deltaTime, 0);
			Quaternion pitch = Quaternion.Euler(Input.GetAxis("Vertical") * pitchSpeed * Time.deltaTime, 0, 0);
			transform.rotation = turn * transform.rotation * pitch;
			speed = Mathf.Lerp(speed, TopSpeed, acceleration * Time.deltaTime);
			transform.position += transform.forward * speed * speedScale * Time.deltaTime;
			rotationx = (int)transform.localEulerAngles.x;
			rotationz = transform.localEulerAngles.z;
			rotationy = transform.eulerAngles.y;
			airplaneangley = transform.eulerAngles.y;
			if (groundtrigger.triggered == 1)
			{
				gameover = 2;
				speed = 0;
			}
		}
		else if (gameover == 2)
		{
			// The keys guicrashmessage names: Return or Enter restarts the aircraft, F2 the level.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				transform.position = startPosition;
				transform.rotation = startRotation;
				gameover = 0;
			}
			else if (Input.GetKeyDown(KeyCode.F2))
			{
				Application.LoadLevel(Application.loadedLevel);
			}
		}
	}
}
