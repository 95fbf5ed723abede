using UnityEngine;

/// <summary>
/// Instance returns the one live T in the scene, or makes a game object holding a new T that is kept
/// across scene loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;
	
	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (T) FindObjectOfType(typeof(T));
				if (_instance == null)
				{
					GameObject singleton = new GameObject(typeof(T).Name);
					_instance = singleton.AddComponent<T>();
					DontDestroyOnLoad(singleton);
				}
			}
			return _instance;
		}
	}
}
