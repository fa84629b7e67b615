using UnityEngine;

public class Timer : MonoBehaviour
{
		private float duration, startTime;
		private bool running;

		public void SetTimeDuration (float seconds)
		{
				duration = seconds;
		}

		public void StartTimer ()
		{
				startTime = Time.time;
				running = true;
		}

		public void Stop ()
		{
				running = false;
		}

		public void reset ()
		{
				startTime = Time.time;
		}

		/// <summary>
		/// True once a started timer has run its duration.
		/// </summary>
		public bool Toggle ()
		{
				return running && Time.time - startTime >= duration;
		}
}
