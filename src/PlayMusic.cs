using UnityEngine;

public class PlayMusic : MonoBehaviour
{
	/// <summary>
	/// Empty constructor; MonoBehaviours are created by Unity rather than by this constructor.
	/// </summary>
	public PlayMusic(){}
}
