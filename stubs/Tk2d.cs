// Stand-in for 2D Toolkit (tk2d), written for this port: only the members the game calls,
// plus click simulation and clip building for the host.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class tk2dSystem
{
	public static string CurrentPlatform { get; set; }
}

public class tk2dTextMesh : MonoBehaviour
{
	string _text = "";
	public Color color = new Color(1, 1, 1, 1);

	public string text
	{
		get { return _text; }
		set { _text = value ?? ""; }
	}
}

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);

	// No pixels here: sizing to the texture is a no-op.
	public void MakePixelPerfect() { }
}

public class tk2dCamera : MonoBehaviour
{
	public float ZoomFactor = 1f;
}

public class tk2dUIProgressBar : MonoBehaviour
{
	float _value;
	public bool IsVertical;

	public float Value
	{
		get { return _value; }
		set { _value = Mathf.Clamp01(value); }
	}
}

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnClick;
	public GameObject sendMessageTarget;
	public string SendMessageOnClickMethodName = "";

	// What a tap on the item does: OnClick first, then the scene's chosen message.
	public void SimulateClick()
	{
		Action click = OnClick;
		if (click != null) click();
		GameObject target = sendMessageTarget;
		string method = SendMessageOnClickMethodName;
		if (target != null && !string.IsNullOrEmpty(method))
			target.SendMessage(method);
	}

	// Sets the label: the first text mesh among the item's children.
	public void SetText(string text)
	{
		tk2dTextMesh mesh = GetComponentInChildren<tk2dTextMesh>(true);
		if (mesh != null) mesh.text = text;
	}
}

public class tk2dUIToggleButton : MonoBehaviour
{
	public tk2dUIItem uiItem;
	public GameObject sendMessageTarget;
	public string SendMessageOnToggleMethodName = "";
	public event Action<tk2dUIToggleButton> OnToggle;

	// Setting IsOn from code is a silent state set; only a click raises OnToggle and the message.
	public bool IsOn { get; set; }

	bool subscribed;

	void Start()
	{
		if (uiItem == null) uiItem = GetComponent<tk2dUIItem>();
		if (uiItem != null && !subscribed)
		{
			uiItem.OnClick += ButtonClick;
			subscribed = true;
		}
	}

	void OnDestroy()
	{
		if (uiItem != null && subscribed) uiItem.OnClick -= ButtonClick;
		subscribed = false;
	}

	void ButtonClick()
	{
		IsOn = !IsOn;
		Action<tk2dUIToggleButton> toggled = OnToggle;
		if (toggled != null) toggled(this);
		GameObject target = sendMessageTarget;
		string method = SendMessageOnToggleMethodName;
		if (target != null && !string.IsNullOrEmpty(method))
			target.SendMessage(method);
	}
}

public class tk2dSpriteAnimationFrame
{
	public bool triggerEvent;
	public int eventInt;
}

public class tk2dSpriteAnimationClip
{
	public enum WrapMode { Loop, Once }

	public string name;
	public float fps = 30f;
	public tk2dSpriteAnimationFrame[] frames = new tk2dSpriteAnimationFrame[0];
	public WrapMode wrapMode = WrapMode.Loop;

	// A placeholder clip of blank frames; events are (frame index, eventInt) pairs.
	public static tk2dSpriteAnimationClip Create(string name, int frameCount, WrapMode wrapMode, float fps = 30f, params (int frame, int eventInt)[] events)
	{
		var clip = new tk2dSpriteAnimationClip { name = name, fps = fps, wrapMode = wrapMode };
		clip.frames = new tk2dSpriteAnimationFrame[Math.Max(0, frameCount)];
		for (int i = 0; i < clip.frames.Length; i++)
			clip.frames[i] = new tk2dSpriteAnimationFrame();
		foreach (var e in events)
		{
			clip.frames[e.frame].triggerEvent = true;
			clip.frames[e.frame].eventInt = e.eventInt;
		}
		return clip;
	}
}

// The clip library (an asset shared by animators, so a plain class here).
public class tk2dSpriteAnimation
{
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];

	public tk2dSpriteAnimationClip GetClipByName(string name)
	{
		if (clips == null) return null;
		foreach (var c in clips)
			if (c != null && c.name == name) return c;
		return null;
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimation Library;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip, int> AnimationEventTriggered;

	tk2dSpriteAnimationClip clip;
	bool playing;
	double time;       // seconds into the current pass
	int nextEntry;     // absolute frame number (counting loops) not yet entered
	int frame;
	int generation;    // bumped on every (re)start, so callbacks that replay are noticed

	public bool Playing { get { return playing; } }
	public tk2dSpriteAnimationClip CurrentClip { get { return clip; } }
	public int CurrentFrame { get { return frame; } }

	public void Play(string name)
	{
		tk2dSpriteAnimationClip c = Library != null ? Library.GetClipByName(name) : null;
		if (c == null)
		{
			Debug.LogError("tk2dSpriteAnimator: no clip named \"" + name + "\" on " + gameObject.name);
			return;
		}
		PlayClip(c);
	}

	// Replays the current clip, or the library's first clip when none was played.
	public void Play()
	{
		tk2dSpriteAnimationClip c = clip;
		if (c == null && Library != null && Library.clips != null && Library.clips.Length > 0)
			c = Library.clips[0];
		if (c != null) PlayClip(c);
	}

	// A clip already playing is left running; otherwise it starts from frame 0.
	// Frame 0 is entered (its event fired) on the next Update.
	void PlayClip(tk2dSpriteAnimationClip c)
	{
		if (c == clip && playing) return;
		clip = c;
		playing = true;
		time = 0;
		nextEntry = 0;
		frame = 0;
		generation++;
	}

	public void Stop()
	{
		playing = false;
	}

	void Update()
	{
		Advance(Time.deltaTime);
	}

	void Advance(float dt)
	{
		if (!playing || clip == null) return;
		tk2dSpriteAnimationClip c = clip;
		int gen = generation;
		int count = c.frames != null ? c.frames.Length : 0;
		bool once = c.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once;
		if (count == 0)
		{
			if (once) Complete(c);
			return;
		}

		time += dt;
		double fps = c.fps > 0 ? c.fps : 0;
		int target = (int)Math.Floor(time * fps);
		if (once && target > count - 1) target = count - 1;
		else if (!once && target - nextEntry >= count) nextEntry = target - count + 1; // skip whole laps

		while (nextEntry <= target)
		{
			frame = nextEntry % count;
			nextEntry++;
			tk2dSpriteAnimationFrame f = c.frames[frame];
			if (f != null && f.triggerEvent)
			{
				var handler = AnimationEventTriggered;
				if (handler != null) handler(this, c, f.eventInt);
				if (gen != generation || !playing) return;
			}
		}

		if (once && time * fps >= count) Complete(c);
	}

	void Complete(tk2dSpriteAnimationClip c)
	{
		playing = false;
		var handler = AnimationCompleted;
		if (handler != null) handler(this, c);
	}
}

public class tk2dUILayout : MonoBehaviour
{
	public bool autoResizeCollider = true;
}

public class tk2dUILayoutItem
{
	public static tk2dUILayoutItem FixedSizeLayoutItem()
	{
		return new tk2dUILayoutItem();
	}
}

// A vertical list of rows under a content transform.
public class tk2dUILayoutContainer
{
	public const float RowHeight = 135.5f;
	readonly Transform content;
	readonly List<tk2dUILayout> layouts = new List<tk2dUILayout>();

	public tk2dUILayoutContainer(Transform content)
	{
		this.content = content;
	}

	public void AddLayoutAtIndex(tk2dUILayout layout, tk2dUILayoutItem item, int index)
	{
		if (layout == null) return;
		layouts.Remove(layout);
		index = Math.Max(0, Math.Min(index, layouts.Count));
		layouts.Insert(index, layout);
		layout.transform.parent = content;
		for (int i = 0; i < layouts.Count; i++)
		{
			if (layouts[i] == null) continue; // destroyed row
			Transform t = layouts[i].transform;
			Vector3 p = t.localPosition;
			t.localPosition = new Vector3(p.x, -i * RowHeight, p.z);
		}
	}
}

public class tk2dUIScrollableArea : MonoBehaviour
{
	public Transform contentContainer;
	public float ContentLength { get; set; }

	tk2dUILayoutContainer container;

	public tk2dUILayoutContainer ContentLayoutContainer
	{
		get
		{
			if (container == null)
				container = new tk2dUILayoutContainer(contentContainer != null ? contentContainer : transform);
			return container;
		}
	}
}
