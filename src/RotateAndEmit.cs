/*
 * Plays a one-shot effect: objectToRotate spins, scales to endScale and fades over timeToRotate.
 * Meanwhile the optional emitter emits only between emitDelay and emitDelay + timeToEmit seconds
 * of fixed-step time, so 0.5 and 1 give emission from 0.5 s to 1.5 s.
 */
using UnityEngine;

public class RotateAndEmit : MonoBehaviour {
	
	public GameObject objectToRotate;
	public float timeToRotate;
	public float secsPerRotation;
	public float endScale;
	public ParticleEmitter emitter;
	public float emitDelay;
	public float timeToEmit;
		
	float totalTime;
	
	// Use this for initialization
	void Start () {		
		sTween.rotateBy(objectToRotate, secsPerRotation, 0, 0, 1, 0, sTween.EasingType.easeOutQuad);
		sTween.scaleTo(objectToRotate, timeToRotate, 0, endScale, endScale, endScale, sTween.EasingType.easeOutQuad);
		// The fade is given the name of destroy, which removes both objectToRotate and this
		// object.
		sTween.fadeTo(objectToRotate, timeToRotate, 0, 0, null, "destroy", null);
	}
	
	// Update is called once per frame
	void Update () {		
	}
	
	void FixedUpdate() {
		float deltaTime = Time.fixedDeltaTime;
		totalTime += deltaTime;				
		
		if (emitter != null) {
			if (totalTime >= emitDelay+timeToEmit) {
				emitter.emit = false;
			}
			else if (totalTime >= emitDelay && !emitter.emit) {
				emitter.emit = true;
			}
		}
	}
	
	void destroy() {
		Destroy(objectToRotate);
		Destroy(this.gameObject);
	}
}
