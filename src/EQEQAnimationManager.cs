/*
 * Plays Animation clips by advancing them manually with real time, not scaled game time.
 * PlayAnimation resets the clock and enables one clip's state. Each later Update then moves that
 * state's normalized time forward until the clip's length is reached, and then disables it.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class EQEQAnimationManager : MonoBehaviour {

	float _timeAtLastFrame = 0;
	float _timeAtCurrentFrame = 0;
	float deltaTime = 0;
	AnimationState _currState;
	bool isPlaying = false;
	float _accumTime = 0;

	// Update is called once per frame
	void Update () {
		_timeAtCurrentFrame = Time.realtimeSinceStartup;
		deltaTime = (_timeAtCurrentFrame - _timeAtLastFrame);
		_timeAtLastFrame = _timeAtCurrentFrame;

		if(isPlaying)
			AnimationUpdate();
	}

	void AnimationUpdate()
	{
		_accumTime += deltaTime;

		// For example, 0.5 s accumulated on a 2 s clip sets normalizedTime to 0.25.
		_currState.normalizedTime = _accumTime/_currState.length;

		if(_accumTime >= _currState.length) {
			OnAnimationCompleted();
			_currState.enabled = false;
			isPlaying = false;
		}
	}

	public void PlayAnimation(string clipName)
	{
		_accumTime = 0;

		_currState = animation[clipName];

		_currState.weight = 1f;
		_currState.blendMode = AnimationBlendMode.Blend;
		_currState.wrapMode = WrapMode.Once;

		_currState.normalizedTime = 0;
		_currState.enabled = true;

		isPlaying = true;
	}

	internal void OnAnimationCompleted()
	{
	}
}
