/*
 * Restarts this object's audio whenever the application resumes from pause.
 */
using UnityEngine;

[System.Serializable]
public class AudioRestart : MonoBehaviour
{
	
	public AudioRestart() {}
	
	public virtual void OnApplicationPause(bool Pause)
	{
		if ( !Pause )
		{
			audio.Play();
		}
	}
}
