// Stand-in for NGUI's EventDelegate: a call of a parameterless method, given as a delegate or as a target and a method name.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	MonoBehaviour mTarget;
	string mMethodName;
	Callback mCallback;

	public EventDelegate()
	{
	}

	public EventDelegate(Callback call)
	{
		mCallback = call;
		mTarget = call.Target as MonoBehaviour;
		mMethodName = call.Method.Name;
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		Set(target, methodName);
	}

	public void Set(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
		mCallback = null;
	}

	// Calls the method; a destroyed or missing target calls nothing.
	public bool Execute()
	{
		if (mCallback != null)
		{
			mCallback();
			return true;
		}
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
		MethodInfo method = Engine.FindMethod(mTarget.GetType(), mMethodName, 0);
		if (method == null) return false;
		method.Invoke(mTarget, BindingFlags.DoNotWrapExceptions, null, null, null);
		return true;
	}

	// Runs a copy of the list, so callbacks may change the list itself.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate del in list.ToArray())
		{
			if (del != null) del.Execute();
		}
	}

	// Equal when they call the same method on the same target (delegates without a MonoBehaviour target compare as delegates).
	public override bool Equals(object obj)
	{
		EventDelegate del = obj as EventDelegate;
		if (del == null) return false;
		if (ReferenceEquals(mTarget, null) && ReferenceEquals(del.mTarget, null)) return Equals(mCallback, del.mCallback);
		return ReferenceEquals(mTarget, del.mTarget) && mMethodName == del.mMethodName;
	}

	public override int GetHashCode()
	{
		return mMethodName == null ? 0 : mMethodName.GetHashCode();
	}
}
