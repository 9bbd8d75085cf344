// Stand-in for the Unity engine: the player loop, which only the host calls.
using System;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds;
			Time.time += seconds;
			MonoBehaviour[] all = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (MonoBehaviour b in all)
				if (b && !b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
			foreach (MonoBehaviour b in all)
				if (b) Send(b, "Update");
		}

		internal static void Send(object target, string message)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					// An exception escapes and stops the frame, unlike Unity, which logs it and
					// goes on.
					m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}
	}
}
