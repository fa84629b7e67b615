// Stand-in for Unity's other components and attributes, and for the device's Java plug-ins
// (AndroidJavaClass/AndroidJavaObject only print each call with its arguments).
using System;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public class Animation : Behaviour
	{
		private string playing;

		public bool Play (string clip)
		{
			playing = clip;
			return true;
		}

		public bool IsPlaying (string clip)
		{
			return playing == clip;
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination;

		/// <summary>
		/// The agent here only stores the target and never moves; Unity's agent paths toward it.
		/// </summary>
		public bool SetDestination (Vector3 target)
		{
			destination = target;
			return true;
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent (Type type)
		{
		}
	}

	public class AndroidJavaObject
	{
		protected string className;

		public AndroidJavaObject (string className)
		{
			this.className = className;
		}

		public void Call (string methodName, params object[] args)
		{
			Debug.Log (className + "." + methodName + "(" + string.Join (", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className)
		{
		}

		public T CallStatic<T> (string methodName, params object[] args) where T : AndroidJavaObject
		{
			Call (methodName, args);
			return (T)new AndroidJavaObject (className);
		}
	}
}
