// Stand-in for iTween: tweens run as a component on the tweened GameObject. Each Update advances by Time.deltaTime
// (by unscaled real time with "ignoretimescale"), applies the eased value (MoveTo: world position, ScaleTo: local
// scale, RotateTo: Euler angles by the shortest way, ValueTo: a float sent to "onupdate"), and at the end calls
// "oncomplete" by name on "oncompletetarget" (else the tweened object) and removes itself; a looping tween starts
// its next pass instead. A new move, scale or rotate tween replaces the running one of its kind; Stop ends all.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutCubic,
		easeOutExpo,
		easeOutBack,
	}

	public enum LoopType
	{
		none,
		pingPong,
	}

	enum Kind
	{
		Value,
		Move,
		Scale,
		Rotate,
	}

	Kind kind;
	Hashtable args;
	float time;
	EaseType easeType = EaseType.linear;
	LoopType loopType = LoopType.none;
	bool ignoreTimeScale;

	float fromValue;
	float toValue;
	Vector3 fromVector;
	Vector3 toVector;

	bool started;
	bool finished;
	bool reverse;
	float runningTime;
	float lastRealTime;

	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Value);
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Move);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Scale);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Rotate);
	}

	public static void Stop(GameObject target)
	{
		if (target == null) return;
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.Dispose();
		}
	}

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		if (target == null) return;
		if (args == null) args = new Hashtable();

		if (kind != Kind.Value)
		{
			foreach (iTween other in target.GetComponents<iTween>())
			{
				if (!other.finished && other.kind == kind) other.Dispose();
			}
		}

		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = args.Contains("time") ? System.Convert.ToSingle(args["time"]) : 1f;
		if (args.Contains("easetype")) tween.easeType = (EaseType)args["easetype"];
		if (args.Contains("looptype")) tween.loopType = (LoopType)args["looptype"];
		tween.ignoreTimeScale = args.Contains("ignoretimescale") && (bool)args["ignoretimescale"];
		tween.lastRealTime = Time.realtimeSinceStartup;
	}

	void Dispose()
	{
		finished = true;
		Object.Destroy(this);
	}

	void Update()
	{
		if (finished) return;
		// A copy made by Instantiate has no arguments (Unity would not copy them either): it ends.
		if (args == null)
		{
			Dispose();
			return;
		}

		float step;
		if (ignoreTimeScale)
		{
			float now = Time.realtimeSinceStartup;
			step = now - lastRealTime;
			lastRealTime = now;
		}
		else
		{
			step = Time.deltaTime;
		}

		if (!started)
		{
			started = true;
			TakeEnds();
		}

		runningTime += step;
		if (time <= 0f || runningTime >= time)
		{
			Complete();
			return;
		}

		float percentage = runningTime / time;
		Apply(reverse ? 1f - percentage : percentage);
	}

	// The start is where the object is when the tween starts (or "from"); the end is read from the arguments.
	void TakeEnds()
	{
		Transform t = transform;
		switch (kind)
		{
		case Kind.Value:
			fromValue = args.Contains("from") ? System.Convert.ToSingle(args["from"]) : 0f;
			toValue = args.Contains("to") ? System.Convert.ToSingle(args["to"]) : 0f;
			break;
		case Kind.Move:
			fromVector = t.position;
			toVector = ReadVector("position", fromVector, tr => tr.position);
			break;
		case Kind.Scale:
			fromVector = t.localScale;
			toVector = ReadVector("scale", fromVector, tr => tr.localScale);
			break;
		case Kind.Rotate:
			fromVector = t.eulerAngles;
			toVector = ReadVector("rotation", fromVector, tr => tr.eulerAngles);
			break;
		}
	}

	Vector3 ReadVector(string key, Vector3 fallback, System.Func<Transform, Vector3> fromTransform)
	{
		if (!args.Contains(key)) return fallback;
		object value = args[key];
		Transform tr = value as Transform;
		if (tr != null) return fromTransform(tr);
		if (value is Vector3) return (Vector3)value;
		return fallback;
	}

	void Apply(float percentage)
	{
		float e = Ease(easeType, percentage);
		Transform t = transform;
		switch (kind)
		{
		case Kind.Value:
			float value = fromValue + (toValue - fromValue) * e;
			Call("onupdate", "onupdatetarget", value);
			return;
		case Kind.Move:
			t.position = fromVector + (toVector - fromVector) * e;
			break;
		case Kind.Scale:
			t.localScale = fromVector + (toVector - fromVector) * e;
			break;
		case Kind.Rotate:
			t.eulerAngles = new Vector3(Clerp(fromVector.x, toVector.x, e), Clerp(fromVector.y, toVector.y, e), Clerp(fromVector.z, toVector.z, e));
			break;
		}
		Call("onupdate", "onupdatetarget", null);
	}

	void Complete()
	{
		// A pass ends exactly on its end (or, going back in a ping-pong, on its start).
		Apply(reverse ? 0f : 1f);
		if (finished) return;

		if (loopType == LoopType.none)
		{
			Dispose();
		}
		else
		{
			runningTime = 0f;
			if (loopType == LoopType.pingPong) reverse = !reverse;
		}
		Call("oncomplete", "oncompletetarget", args.Contains("oncompleteparams") ? args["oncompleteparams"] : null);
	}

	void Call(string nameKey, string targetKey, object value)
	{
		string method = args.Contains(nameKey) ? args[nameKey] as string : null;
		if (string.IsNullOrEmpty(method)) return;
		GameObject receiver = args.Contains(targetKey) ? args[targetKey] as GameObject : null;
		if (receiver == null) receiver = gameObject;
		if (value == null)
		{
			receiver.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			receiver.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
		}
	}

	static float Ease(EaseType type, float t)
	{
		switch (type)
		{
		case EaseType.easeOutCubic:
			t -= 1f;
			return t * t * t + 1f;
		case EaseType.easeOutExpo:
			return t >= 1f ? 1f : 1f - (float)System.Math.Pow(2.0, -10.0 * t);
		case EaseType.easeOutBack:
			const float s = 1.70158f;
			t -= 1f;
			return t * t * ((s + 1f) * t + s) + 1f;
		default:
			return t;
		}
	}

	// Interpolates an angle in degrees the short way round.
	static float Clerp(float start, float end, float e)
	{
		float diff = (end - start) % 360f;
		if (diff > 180f) diff -= 360f;
		else if (diff < -180f) diff += 360f;
		return start + diff * e;
	}
}
