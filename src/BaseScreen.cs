/*
 * Base for screen components: Unity's Start, Update and OnDestroy callbacks forward to abstract
 * hooks each subclass must implement, while the four input-event handlers default to doing
 * nothing.
 */
using UnityEngine;
using System.Collections;
using SolroRio;

public abstract class BaseScreen : MonoBehaviour
{
	public abstract void onInitialize();
	public abstract void onDestroy();
	public abstract void onUpdate();

	public virtual void onEventClick(string eventKey, Hashtable data = null){
	}

	public virtual void onEventPress(string eventKey, Hashtable data = null){
	}

	public virtual void onEventLongPress(string eventKey, Hashtable data = null){
	}

	public virtual void onEventDoubleClick(string eventKey, Hashtable data = null){
	}

	void Update() {
		onUpdate();
	}

	void Start() {
		onInitialize();
	}

	void OnDestroy() {
		onDestroy();
	}
}
