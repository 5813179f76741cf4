using UnityEngine;

/// <summary>
/// Instance finds the one T in the scene, and finds it again once that one is destroyed.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (T)FindObjectOfType(typeof(T));

                if (instance == null)
                {
                    Debug.LogError(typeof(T) + " is not in the scene");
                }
            }

            return instance;
        }
    }
}
