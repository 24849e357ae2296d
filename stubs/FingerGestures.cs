// Stand-in for the FingerGestures plug-in, written for this port: it holds only the members the
// game calls, and a detector that turns a pointer held still into OnFingerStationary messages.
using UnityEngine;

public enum FingerMotionPhase { None, Started, Updated, Ended }

public class FingerGestures
{
	public class Finger
	{
		public int Index;
	}
}

public class FingerMotionEvent
{
	public FingerMotionPhase Phase;
	public float ElapsedTime;
	public FingerGestures.Finger Finger;
}

// Reads the pointer (finger 0) each frame while its object is active. A pointer held without
// moving more than MoveTolerance from where it went down is stationary: Started on the first
// frame, Updated every later frame with ElapsedTime in real (unscaled) time, Ended on release
// or when it moves away.
public class FingerMotionDetector : MonoBehaviour
{
	public GameObject MessageTarget;
	public string MessageName = "OnFingerStationary";
	public float MoveTolerance = 5f;

	readonly FingerGestures.Finger finger = new FingerGestures.Finger { Index = 0 };
	bool wasHeld, stationary;
	Vector3 downPosition;
	float elapsed;

	void Update()
	{
		bool held = Input.GetMouseButton(0);
		Vector3 position = Input.mousePosition;
		bool wentDown = held && !wasHeld;
		wasHeld = held; // before any message, since a handler may turn this object off
		if (wentDown)
		{
			downPosition = position;
			stationary = true;
			elapsed = 0f;
			Send(FingerMotionPhase.Started);
		}
		else if (stationary && (!held || Vector3.Distance(position, downPosition) > MoveTolerance))
		{
			stationary = false;
			Send(FingerMotionPhase.Ended);
		}
		else if (stationary)
		{
			elapsed += Time.unscaledDeltaTime;
			Send(FingerMotionPhase.Updated);
		}
	}

	// Turned off (the game hides the object from inside its own handler): forget the finger
	// without a message, so a finger still down counts as new when the object comes back.
	void OnDisable()
	{
		wasHeld = stationary = false;
	}

	void Send(FingerMotionPhase phase)
	{
		GameObject target = MessageTarget != null ? MessageTarget : gameObject;
		target.SendMessage(MessageName, new FingerMotionEvent { Phase = phase, ElapsedTime = elapsed, Finger = finger });
	}
}
