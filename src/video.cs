/*
 * An empty component with no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class video : MonoBehaviour
{
	public video()
	{
	}

	public virtual void Update()
	{
	}
}
