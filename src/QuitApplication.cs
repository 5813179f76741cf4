using UnityEngine;
using UnityEngine.SceneManagement;

public class QuitApplication : MonoBehaviour
{
	/// <summary>
	/// Quit is empty, so the button does nothing.
	/// </summary>
	public QuitApplication(){}
    public void Quit()
    {
        
    }
}
