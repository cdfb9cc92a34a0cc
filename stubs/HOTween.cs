// Stand-in for HOTween, not the library: HOTween.To and the TweenParms that the scripts set. A tween
// moves a Vector3 property of its target (or a rotation's Euler angles) along its ease over its
// duration on the stand-in's clock, then calls its OnComplete.
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum EaseType
	{
		Linear,
		EaseOutQuart
	}

	public class TweenParms
	{
		internal string property;
		internal Vector3 value;
		internal bool relative;
		internal EaseType ease;
		internal Action onComplete;

		public TweenParms Prop(string propName, object endValue, bool isRelative)
		{
			property = propName;
			value = (Vector3)endValue;
			relative = isRelative;
			return this;
		}

		public TweenParms Ease(EaseType easeType)
		{
			ease = easeType;
			return this;
		}

		public TweenParms OnComplete(Action function)
		{
			onComplete = function;
			return this;
		}
	}

	public static class HOTween
	{
		// Like HOTween, tweens run from one object of the scene, and end with it.
		static Runner runner;

		class Runner : MonoBehaviour
		{
		}

		public static void To(object target, float duration, TweenParms parms)
		{
			if (runner == null || runner.gameObject.destroyed)
			{
				runner = new GameObject("HOTween").AddComponent<Runner>();
			}
			runner.StartCoroutine(Run(target, duration, parms));
		}

		static IEnumerator Run(object target, float duration, TweenParms parms)
		{
			PropertyInfo property = target.GetType().GetProperty(parms.property);
			object value = property.GetValue(target);
			bool rotation = value is Quaternion;
			Vector3 from = rotation ? ((Quaternion)value).eulerAngles : (Vector3)value;
			Vector3 change = parms.relative ? parms.value : parms.value + from * -1;
			float start = Time.time;
			float t = 0;
			while (t < 1)
			{
				yield return null;
				t = Math.Min(1, (Time.time - start) / duration);
				float eased = parms.ease == EaseType.EaseOutQuart ? 1 - (float)Math.Pow(1 - t, 4) : t;
				Vector3 v = from + change * eased;
				property.SetValue(target, rotation ? (object)Quaternion.Euler(v) : v);
			}
			if (parms.onComplete != null)
			{
				parms.onComplete();
			}
		}
	}
}
