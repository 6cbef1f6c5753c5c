/*
 * Lazy singleton for component types. The first Instance call creates a GameObject named after T,
 * keeps it across scene loads with DontDestroyOnLoad and adds T to it, and later calls return that
 * same component.
 */
using UnityEngine;

public class GetInstance<T> where T : class, new()
{
	private static T _instance;

	public static T Instance()
	{
		// If no Instance has been previously set, create one
		if( null == _instance && null == _instance )
		{
			// Create a game object
			var gObject = new GameObject();

			// Name it after the type
			gObject.name = typeof(T).Name;

			// Add it to the DontDestroyOnLoad
			GameObject.DontDestroyOnLoad( gObject );

			// Add the component as Monobehaviour
			_instance = gObject.AddComponent( typeof(T) ) as T;
		}

		// Return the instance
		return _instance;
	}
}
