using UnityEngine;
using UnityEngine.SceneManagement;

public class QuitApplication : MonoBehaviour
{
	/// <summary>
	/// Quit closes the application.
	/// </summary>
    public void Quit()
    {
        Application.Quit();
    }
}
