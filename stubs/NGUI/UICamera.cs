// Stand-in for NGUI's UICamera: the camera that sends input to the UI. No input is read here:
// Notify sends an event to an object as a touch would. Notify(go, "OnClick", null) is a tap in a device's
// order: a frame in which the scripts that read the engine's input see the mouse button down over the
// object, then the click, then the release (GetMouseButtonUp during the frame after the click).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum EventType { World_3D, UI_3D, World_2D, UI_2D }

	public delegate void VoidDelegate(GameObject go);

	static List<UICamera> list = new List<UICamera>();
	static Camera mCurrentCamera;

	/// <summary>Raised for every click, with the clicked object.</summary>
	public static VoidDelegate onClick;

	public EventType eventType = EventType.UI_3D;
	public bool allowMultiTouch = true;

	/// <summary>The camera of the first UI camera in the scene (the main camera while there is none).</summary>
	public static Camera mainCamera
	{
		get
		{
			foreach (UICamera cam in list)
				if (cam != null) return cam.GetComponent<Camera>();
			return Camera.main;
		}
	}

	/// <summary>The camera of the last event; the main UI camera before any.</summary>
	public static Camera currentCamera
	{
		get { return mCurrentCamera != null ? mCurrentCamera : mainCamera; }
		set { mCurrentCamera = value; }
	}

	void Awake()
	{
		if (!list.Contains(this)) list.Add(this);
	}

	void OnDestroy()
	{
		list.Remove(this);
	}

	/// <summary>Sends funcName to the components of an active object (whose widget is on) that have such a
	/// method, as a touch would; a click steps the press's frame first, then raises onClick. A handler's
	/// exception is logged.</summary>
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy) return;
		// As NGUI's raycast, a touch does not reach a widget that is turned off (not drawn).
		foreach (UIWidget w in go.GetComponents<UIWidget>()) if (!w.enabled) return;
		if (funcName == "OnClick")
		{
			Input.Press(KeyCode.Mouse0, go);
			EngineLoop.Step(EngineLoop.DefaultDelta);
			if (go == null || !go.activeInHierarchy) return;
		}
		if (funcName == "OnClick" && onClick != null)
		{
			try
			{
				onClick(go);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}

		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
		{
			if (mb == null) continue;
			MethodInfo method = null;
			for (Type t = mb.GetType(); t != null && method == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == funcName && m.GetParameters().Length <= 1) { method = m; break; }
			if (method == null) continue;
			try
			{
				object result = method.Invoke(mb, method.GetParameters().Length == 0 ? null : new object[] { obj });
				if (result is System.Collections.IEnumerator) mb.StartCoroutine((System.Collections.IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}
	}
}
