/*
 * Controls the chimp model. Awake registers it in State and caches its transform and Animation,
 * and Start loops the idle and dance clips. Enter_Solo_Position places it at a fixed spot, and
 * Dance plays its intro, then the loop, with a chimp sound.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class iPadMonkey : MonoBehaviour
{
	public Animation animationTarget;

	private Transform TRANSFORM;

	public void Awake()
	{
		State.ipad_monkey_script = this;
		TRANSFORM = transform;
		animationTarget = animation;
	}

	public void Start()
	{
		animationTarget.wrapMode = WrapMode.Loop;
		animationTarget["idle"].wrapMode = WrapMode.Loop;
		animationTarget["danceEnter"].wrapMode = WrapMode.Once;
		animationTarget["danceLoop"].wrapMode = WrapMode.Loop;
	}

	public void Enter_Solo_Position()
	{
		TRANSFORM.position = new Vector3(-0.01586728f, 0f, 7.682969f);
		TRANSFORM.eulerAngles = new Vector3(0f, 180f, 0f);
	}

	public IEnumerator Dance()
	{
		animation.Play("danceEnter");
		// CompleteOthers makes the loop begin only after the intro finishes.
		animation.PlayQueued("danceLoop", QueueMode.CompleteOthers);
		// The sound starts half a second into the intro.
		yield return new WaitForSeconds(0.5f);
		State.sound_script.play_ambient_sfx("chimp");
	}

	public void Update()
	{
	}

	public void Main()
	{
	}
}
