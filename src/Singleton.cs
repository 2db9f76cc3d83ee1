using UnityEngine;

/// <summary>
/// Base of the game's controllers: Singleton<T>.Instance (also reached as T.Instance) gives the one
/// live instance of T. A T already in the scene is used; otherwise one is made on a new GameObject
/// named "(singleton) T" that is kept across scene loads. eAppState.PreLaunched destroys the objects
/// with that prefix, so a relaunch builds every controller afresh.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			// A destroyed instance compares equal to null, so it is found or made again here.
			if (_instance == null)
			{
				_instance = (T)FindObjectOfType(typeof(T));

				if (_instance == null)
				{
					GameObject singleton = new GameObject("(singleton) " + typeof(T).ToString());
					DontDestroyOnLoad(singleton);
					_instance = singleton.AddComponent<T>();
				}
			}

			return _instance;
		}
	}
}
