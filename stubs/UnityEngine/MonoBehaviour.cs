// Stand-in for Unity's MonoBehaviour: messages, Invoke timers and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine : YieldInstruction
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal MonoBehaviour owner;
		internal float waitUntil;
		internal Func<bool> waitFor;
		internal bool done;
	}

	public class AsyncOperation : YieldInstruction
	{
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<(string method, float at)> invokes = new List<(string, float)>();
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public static void print(object message) => Debug.Log(message);

		public void Invoke(string methodName, float time) => invokes.Add((methodName, Time.time + time));
		public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.method == methodName);

		public Coroutine StartCoroutine(string methodName) =>
			StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
		/// <summary>
		/// StartCoroutine here runs the routine to its first yield even when the object is
		/// inactive, where Unity logs an error and does not start it.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}
		public void StopAllCoroutines() { foreach (var c in coroutines) c.done = true; coroutines.Clear(); }

		/// <summary>Runs a coroutine until its next yield, and sets what it waits for.</summary>
		internal static void Step(Coroutine co)
		{
			co.waitFor = null;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				if (!top.MoveNext()) { co.stack.Pop(); continue; }
				switch (top.Current)
				{
					case IEnumerator nested: co.stack.Push(nested); continue;
					case WaitForSeconds w: co.waitUntil = Time.time + w.seconds; return;
					case AsyncOperation op: co.waitFor = () => op.isDone; return;
					case Coroutine other: co.waitFor = () => other.done; return;
					case WWW www: co.waitFor = () => www.isDone; return;
					default: int f = Engine.frame; co.waitFor = () => Engine.frame > f; return;
				}
			}
			co.done = true;
			co.owner.coroutines.Remove(co);
		}

		internal void Tick()
		{
			foreach (var inv in invokes.Where(i => i.at <= Time.time).ToList())
			{
				invokes.Remove(inv);
				if (destroyed) return;
				Engine.Method(GetType(), inv.method)?.Invoke(this, null);
			}
			foreach (Coroutine co in coroutines.ToList())
			{
				if (destroyed || !gameObject.activeInHierarchy) return;
				if (co.done || (co.waitFor != null ? !co.waitFor() : co.waitUntil > Time.time)) continue;
				Step(co);
			}
		}
	}
}
