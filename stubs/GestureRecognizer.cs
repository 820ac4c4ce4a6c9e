// Stand-in for the gesture recognizer asset's stroke capture and recognition: the host reports a
// recognised gesture through Recognize, which raises OnRecognition.
using System;
using UnityEngine;

namespace GestureRecognizer
{
	public class Result
	{
		public string Name;
		public float Score;
	}
}

public class GestureBehaviour : MonoBehaviour
{
	public static event Action<GestureRecognizer.Result> OnRecognition;

	public static void Recognize(GestureRecognizer.Result result)
	{
		if (OnRecognition != null)
		{
			OnRecognition(result);
		}
	}
}
