// Stand-in for the Unity engine: Behaviour, MonoBehaviour (messages by reflection), coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mb.awoken && gameObject.activeInHierarchy) mb.Call(value ? "OnEnable" : "OnDisable", null);
			}
		}
		internal override void CopyFrom(Component original, Func<object, object> remap)
		{
			isEnabled = ((Behaviour)original).isEnabled;
			base.CopyFrom(original, remap);
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// Finds a message by name on the class or a base class, public or private, as Unity does.
		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
			methods[key] = found;
			return found;
		}

		// Calls the named method, given the value, or without it when it takes no parameter.
		internal bool Call(string name, object value)
		{
			MethodInfo m = FindMethod(GetType(), name);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(this, m.GetParameters().Length == 1 ? new object[] { value } : null);
				if (result is IEnumerator) StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				// As in Unity, an exception in a message is logged and the frame goes on.
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)FindMethod(GetType(), methodName).Invoke(this, null)); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitingFor;
		internal double resumeAt;
		internal bool done;

		internal bool Ready()
		{
			if (waitingFor is WaitForSeconds) return Engine.time >= resumeAt;
			if (waitingFor is AsyncOperation) return ((AsyncOperation)waitingFor).isDone;
			return true;
		}

		// Runs the routine up to its next yield.
		internal void Resume()
		{
			bool more = false;
			try { more = !owner.destroyed && routine.MoveNext(); }
			catch (Exception e) { Debug.LogError(e); }
			if (!more) { done = true; return; }
			waitingFor = routine.Current;
			if (waitingFor is WaitForSeconds) resumeAt = Engine.time + ((WaitForSeconds)waitingFor).seconds;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}
}
