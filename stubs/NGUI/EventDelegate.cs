// Stand-in for NGUI's EventDelegate: a call that a widget keeps in a list (a button's onClick, a
// toggle's onChange, a tween's onFinished) and runs when the widget fires. A target is either a
// C# callback or a MonoBehaviour and the name of one of its methods. As in NGUI it is serialized with
// its widget, so a copy of a prefab calls the copy of its target.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	MonoBehaviour mTarget;
	string mMethodName;
	Callback mCallback;

	/// <summary>Removed from its list after it has run once.</summary>
	public bool oneShot;

	public EventDelegate() { }
	public EventDelegate(Callback call) { Set(call); }
	public EventDelegate(MonoBehaviour target, string methodName) { Set(target, methodName); }

	public MonoBehaviour target { get { return mTarget; } }
	public string methodName { get { return mMethodName; } }

	public bool isValid
	{
		get { return mCallback != null || (mTarget != null && !string.IsNullOrEmpty(mMethodName)); }
	}

	public void Set(Callback call)
	{
		mCallback = call;
		mTarget = call != null ? call.Target as MonoBehaviour : null;
		mMethodName = call != null ? call.Method.Name : null;
	}

	public void Set(MonoBehaviour target, string methodName)
	{
		mCallback = null;
		mTarget = target;
		mMethodName = methodName;
		mParameters = null;
	}

	/// <summary>Runs the target; false if there is nothing to run (no target, or it was destroyed).</summary>
	public bool Execute()
	{
		if (mCallback != null)
		{
			// A callback on a destroyed MonoBehaviour is not run, as its object is gone.
			if (mCallback.Target is MonoBehaviour && (mCallback.Target as MonoBehaviour) == null) return false;
			mCallback();
			return true;
		}
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;

		MethodInfo method = Method();
		if (method == null)
		{
			Debug.LogError("EventDelegate: " + mTarget.GetType() + " has no method " + mMethodName);
			return false;
		}

		// A parameter gets the object set for it (parameters), else its default value.
		ParameterInfo[] ps = method.GetParameters();
		object[] args = new object[ps.Length];
		for (int i = 0; i < ps.Length; ++i)
		{
			if (mParameters != null && i < mParameters.Length && mParameters[i].obj != null) args[i] = mParameters[i].obj;
			else if (ps[i].HasDefaultValue) args[i] = ps[i].DefaultValue;
			else if (ps[i].ParameterType.IsValueType) args[i] = Activator.CreateInstance(ps[i].ParameterType);
		}
		try
		{
			object result = method.Invoke(mTarget, args);
			// A handler written as a coroutine is started on its target.
			if (result is System.Collections.IEnumerator) mTarget.StartCoroutine((System.Collections.IEnumerator)result);
		}
		catch (TargetInvocationException e)
		{
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
		return true;
	}

	/// <summary>An argument of the target's method as a scene sets it: an object.</summary>
	[Serializable]
	public class Parameter
	{
		public UnityEngine.Object obj;
	}

	Parameter[] mParameters;

	/// <summary>One per parameter of the target's method, made on first use.</summary>
	public Parameter[] parameters
	{
		get
		{
			MethodInfo method = mTarget != null ? Method() : null;
			if (mParameters == null && method != null)
			{
				mParameters = Array.ConvertAll(method.GetParameters(), p => new Parameter());
			}
			return mParameters;
		}
	}

	// The target's method of that name with the fewest parameters.
	MethodInfo Method()
	{
		MethodInfo method = null;
		for (Type t = mTarget.GetType(); t != null && method == null; t = t.BaseType)
		{
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (m.Name != mMethodName) continue;
				if (method == null || m.GetParameters().Length < method.GetParameters().Length) method = m;
			}
		}
		return method;
	}

	/// <summary>Runs every delegate of the list in order; one-shot ones are removed after running.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate del in list.ToArray())
		{
			if (del == null) continue;
			del.Execute();
			if (del.oneShot) list.Remove(del);
		}
	}

	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		EventDelegate del = new EventDelegate(callback);
		list.Clear();
		list.Add(del);
		return del;
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot = false)
	{
		if (list == null) return null;
		foreach (EventDelegate d in list) if (d != null && d.mCallback == callback) return d;
		EventDelegate del = new EventDelegate(callback);
		del.oneShot = oneShot;
		list.Add(del);
		return del;
	}
}
