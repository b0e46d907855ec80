/*
 * Poses and animates a character that registers itself in State.monkey_script on Awake so other
 * scripts can reach it. Start and OnEnable both set the clip wrap modes, so they are set again
 * each time the object is enabled. Enter_Solo_Position parks it at a fixed pose playing idle.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Monkey : MonoBehaviour
{
	public Animation animationTarget;
	private Transform TRANSFORM;
	private bool m_dancing;
	
	public virtual void Awake()
	{
		State.monkey_script = this;
		TRANSFORM = transform;
		animationTarget = animation;
	}
	
	public virtual void Start()
	{
		animationTarget.wrapMode = WrapMode.Loop;
		animationTarget["idle"].wrapMode = WrapMode.Loop;
		animationTarget["danceEnter"].wrapMode = WrapMode.Once;
		animationTarget["danceLoop"].wrapMode = WrapMode.Loop;
	}
	
	public virtual void OnEnable()
	{
		animationTarget.wrapMode = WrapMode.Loop;
		animationTarget["idle"].wrapMode = WrapMode.Loop;
		animationTarget["danceEnter"].wrapMode = WrapMode.Once;
		animationTarget["danceLoop"].wrapMode = WrapMode.Loop;
	}
	
	public virtual void Enter_Solo_Position()
	{
		TRANSFORM.position = new Vector3(- 0.01586728f, 0, 5.682969f);
		TRANSFORM.eulerAngles = new Vector3(0, 180, 0);
		animation.Play("idle");
	}
	
	public virtual void Dance()
	{
		animation.Play("danceEnter");
		// CompleteOthers holds danceLoop until danceEnter, which plays once, has finished, and
		// then the loop repeats.
		animation.PlayQueued("danceLoop", QueueMode.CompleteOthers);
	}
	
	public virtual void Monkey_Upgrade_Button()
	{
		gameObject.SetActiveRecursively(true);
		Dance();
	}
	
	public virtual void Main()
	{
	}
}
