using UnityEngine;

/// <summary>
/// Tween component: each static call adds one to the object, which waits out its delay, then moves,
/// turns, scales, fades or changes the volume of its object over its time, and removes itself.
/// Positions, rotations and scales are local, so a card parented to the camera is placed in camera
/// space. A null coordinate keeps its current value. A tween that starts stops a running one of the
/// same kind on the same object, so the newest wins.
/// </summary>
public class sTween : MonoBehaviour {

	public enum EasingType {
		linear,
		easeOutQuad
	}

	enum Kind {
		move,
		rotate,
		rotateBy,
		scale,
		fade,
		audio
	}

	/// <summary>
	/// Seconds run since the tween started; 0 before it starts and once it is done.
	/// </summary>
	public float curTime;
	/// <summary>
	/// True from the call until the tween is done or stopped, its delay included.
	/// </summary>
	public bool inProgress;

	Kind kind;
	float time;
	float delay;
	float? x, y, z;
	EasingType easing;
	string callback;
	object callbackParams;
	bool started;
	Vector3 from;
	Vector3 to;

	//---------------------------------------------
	//- STATIC API
	//---------------------------------------------

	public static void moveTo(GameObject target, float time, float delay, Vector3 position) {
		Add(target, Kind.move, time, delay, position.x, position.y, position.z, EasingType.linear, null, null);
	}

	public static void moveTo(GameObject target, float time, float delay, float x) {
		Add(target, Kind.move, time, delay, x, null, null, EasingType.linear, null, null);
	}

	public static void moveTo(GameObject target, float time, float delay, float x, float y) {
		Add(target, Kind.move, time, delay, x, y, null, EasingType.linear, null, null);
	}

	public static void moveTo(GameObject target, float time, float delay, float? x, float? y, float? z) {
		Add(target, Kind.move, time, delay, x, y, z, EasingType.linear, null, null);
	}

	public static void moveTo(GameObject target, float time, float delay, float? x, float? y, float? z, EasingType easing) {
		Add(target, Kind.move, time, delay, x, y, z, easing, null, null);
	}

	public static void rotateTo(GameObject target, float time, float delay, Vector3 angles) {
		Add(target, Kind.rotate, time, delay, angles.x, angles.y, angles.z, EasingType.linear, null, null);
	}

	public static void rotateTo(GameObject target, float time, float delay, float? x, float? y, float? z) {
		Add(target, Kind.rotate, time, delay, x, y, z, EasingType.linear, null, null);
	}

	/// <summary>
	/// Turns by whole turns: an amount of 0.5 is half a turn, 180 degrees.
	/// </summary>
	public static void rotateBy(GameObject target, float time, float delay, float? x, float? y, float? z) {
		Add(target, Kind.rotateBy, time, delay, x, y, z, EasingType.linear, null, null);
	}

	public static void rotateBy(GameObject target, float time, float delay, float? x, float? y, float? z, EasingType easing) {
		Add(target, Kind.rotateBy, time, delay, x, y, z, easing, null, null);
	}

	public static void scaleTo(GameObject target, float time, float delay, Vector3 scale) {
		Add(target, Kind.scale, time, delay, scale.x, scale.y, scale.z, EasingType.linear, null, null);
	}

	public static void scaleTo(GameObject target, float time, float delay, float? x, float? y, float? z) {
		Add(target, Kind.scale, time, delay, x, y, z, EasingType.linear, null, null);
	}

	public static void scaleTo(GameObject target, float time, float delay, float? x, float? y, float? z, EasingType easing) {
		Add(target, Kind.scale, time, delay, x, y, z, easing, null, null);
	}

	/// <summary>
	/// Fades the alpha of the object's materials, its children's included.
	/// </summary>
	public static void fadeTo(GameObject target, float time, float delay, float alpha, EasingType easing) {
		Add(target, Kind.fade, time, delay, alpha, null, null, easing, null, null);
	}

	/// <summary>
	/// As fadeTo, then sends the callback message with its parameter to the object when done.
	/// </summary>
	public static void fadeTo(GameObject target, float time, float delay, float alpha, EasingType? easing, string callback, object callbackParams) {
		Add(target, Kind.fade, time, delay, alpha, null, null, easing ?? EasingType.linear, callback, callbackParams);
	}

	/// <summary>
	/// Changes the volume of the object's AudioSource.
	/// </summary>
	public static void audioTo(GameObject target, float time, float delay, float volume) {
		Add(target, Kind.audio, time, delay, volume, null, null, EasingType.linear, null, null);
	}

	public static void stop(GameObject target) {
		if (target == null)
			return;
		foreach (sTween tween in target.GetComponents<sTween>()) {
			tween.End();
		}
	}

	public static bool IsMoving(GameObject target) {
		if (target == null)
			return false;
		foreach (sTween tween in target.GetComponents<sTween>()) {
			if (tween.inProgress)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Runs the object's tweens forward by the given seconds at once.
	/// </summary>
	public static void Simulate(GameObject target, float seconds) {
		if (target == null)
			return;
		foreach (sTween tween in target.GetComponents<sTween>()) {
			tween.Step(seconds);
		}
	}

	static void Add(GameObject target, Kind kind, float time, float delay, float? x, float? y, float? z, EasingType easing, string callback, object callbackParams) {
		if (target == null)
			return;
		sTween tween = target.AddComponent<sTween>();
		tween.kind = kind;
		tween.time = time;
		tween.delay = delay;
		tween.x = x;
		tween.y = y;
		tween.z = z;
		tween.easing = easing;
		tween.callback = callback;
		tween.callbackParams = callbackParams;
		tween.inProgress = true;
		if (delay <= 0 && time <= 0)
			tween.Step(0);
	}

	//---------------------------------------------
	//- RUNNING
	//---------------------------------------------

	void Update() {
		Step(Time.deltaTime);
	}

	void Step(float deltaTime) {
		if (!inProgress)
			return;
		if (delay > 0) {
			delay -= deltaTime;
			if (delay > 0)
				return;
			deltaTime = -delay;
			delay = 0;
		}
		if (!started)
			Begin();
		curTime += deltaTime;
		float t = time <= 0 ? 1 : Mathf.Clamp01(curTime / time);
		Apply(t >= 1 ? 1 : Ease(t));
		if (t >= 1) {
			End();
			if (callback != null)
				gameObject.SendMessage(callback, callbackParams, SendMessageOptions.DontRequireReceiver);
		}
	}

	void Begin() {
		started = true;
		foreach (sTween other in GetComponents<sTween>()) {
			if (other != this && other.started && other.inProgress && other.kind == kind)
				other.End();
		}
		from = Current();
		to = from;
		if (kind == Kind.rotateBy) {
			to = from + new Vector3((x ?? 0) * 360, (y ?? 0) * 360, (z ?? 0) * 360);
			return;
		}
		if (x.HasValue) to.x = x.Value;
		if (y.HasValue) to.y = y.Value;
		if (z.HasValue) to.z = z.Value;
		if (kind == Kind.rotate) {
			// Turns the short way round, as the angles wrap at 360.
			to.x = from.x + Mathf.DeltaAngle(from.x, to.x);
			to.y = from.y + Mathf.DeltaAngle(from.y, to.y);
			to.z = from.z + Mathf.DeltaAngle(from.z, to.z);
		}
	}

	void End() {
		inProgress = false;
		curTime = 0;
		Destroy(this);
	}

	float Ease(float t) {
		if (easing == EasingType.easeOutQuad)
			return -t * (t - 2);
		return t;
	}

	Vector3 Current() {
		switch (kind) {
			case Kind.move:
				return transform.localPosition;
			case Kind.rotate:
			case Kind.rotateBy:
				return transform.localEulerAngles;
			case Kind.scale:
				return transform.localScale;
			case Kind.fade:
				Renderer r = gameObject.renderer;
				return new Vector3(r != null ? r.material.color.a : 1, 0, 0);
			default:
				AudioSource source = GetComponent<AudioSource>();
				return new Vector3(source != null ? source.volume : 1, 0, 0);
		}
	}

	void Apply(float t) {
		Vector3 v = from + (to - from) * t;
		switch (kind) {
			case Kind.move:
				transform.localPosition = v;
				break;
			case Kind.rotate:
			case Kind.rotateBy:
				transform.localEulerAngles = v;
				break;
			case Kind.scale:
				transform.localScale = v;
				break;
			case Kind.fade:
				Fade(transform, v.x);
				break;
			default:
				AudioSource source = GetComponent<AudioSource>();
				if (source != null)
					source.volume = v.x;
				break;
		}
	}

	static void Fade(Transform t, float alpha) {
		Renderer r = t.gameObject.renderer;
		if (r != null) {
			Color c = r.material.color;
			c.a = alpha;
			r.material.color = c;
		}
		foreach (Transform child in t) {
			Fade(child, alpha);
		}
	}
}
