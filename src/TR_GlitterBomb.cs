/*
 * Fires its particle emitter in a short burst: emission is on for about 0.01 seconds, then
 * switched off.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class TR_GlitterBomb : MonoBehaviour
{
	public ParticleEmitter EMITTER;
	
	public virtual IEnumerator Glitter()
	{
		EMITTER.emit = true;
		yield return new WaitForSeconds(0.01f);
		EMITTER.emit = false;
	}
	
	public virtual void Main()
	{
	}
}
