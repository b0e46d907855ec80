/*
 * Holds the pin transforms and judges which have fallen by their tilt. Awake registers the script
 * in TBState and records the rack's starting position and rotation there.
 */
using UnityEngine;
using System;
using Object = System.Object;
using Boo.Lang;

[Serializable]
public class Tiki_Pins : MonoBehaviour
{
	private Transform TRANSFORM;

	public Transform[] A_PIN_TRANSFORMS;

	public virtual void Awake()
	{
		TBState.tiki_pins_script = this;
		TRANSFORM = base.transform;
		TBState.pins_starting_position = TRANSFORM.position;
		TBState.pins_starting_rotation = TRANSFORM.rotation;
	}

	public virtual void Start()
	{
	}

	public virtual void Reset_Pins()
	{
	}

	public virtual void Remove_Down_Pins()
	{
		for (int i = 0; i < A_PIN_TRANSFORMS.Length; i++)
		{
			if (!Is_Standing(A_PIN_TRANSFORMS[i]))
			{
				// Fallen pins are deactivated, not destroyed, so they remain in A_PIN_TRANSFORMS.
				A_PIN_TRANSFORMS[i].gameObject.active = false;
			}
		}
	}

	public virtual int Get_Number_Of_Pins_Down()
	{
		int pins_down = 0;
		for (int i = 0; i < A_PIN_TRANSFORMS.Length; i++)
		{
			if (!Is_Standing(A_PIN_TRANSFORMS[i]))
			{
				pins_down++;
			}
		}
		return pins_down;
	}

	public virtual bool Is_Standing(Transform pin_transform)
	{
		// Euler angles read from 0 to 360, so a tilt of -3 degrees appears as 357. A pin counts as
		// standing only when both its x and z tilt are within 5 degrees of upright.
		return (pin_transform.localEulerAngles.x < 5f || pin_transform.localEulerAngles.x > 355f) && (pin_transform.localEulerAngles.z < 5f || pin_transform.localEulerAngles.z > 355f);
	}

	public virtual void Update()
	{
	}
}
