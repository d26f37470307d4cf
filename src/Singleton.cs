using UnityEngine;

/// <summary>
/// The scene's instance of T, or a new object with T when the scene has none. The first instance
/// is kept across scene loads and later copies destroy themselves.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
                DontDestroyOnLoad(instance.gameObject);
            }
            return instance;
        }
    }

    protected virtual void Awake()
    {
        if (Instance != this)
        {
            Destroy(gameObject);
        }
    }
}
