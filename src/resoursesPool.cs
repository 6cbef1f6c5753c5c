/*
 * The pool object for resources of a game scene. It is made on first use and gameSceneManager
 * destroys it when the scene is left.
 */
using UnityEngine;

public class resoursesPool : MonoBehaviour
{
	private static resoursesPool instance;

	public static resoursesPool GetInstance()
	{
		if (instance == null)
		{
			instance = new GameObject("resoursesPool").AddComponent<resoursesPool>();
		}
		return instance;
	}
}
