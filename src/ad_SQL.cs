/*
 * Creates one GameObject named SQL with SQLiter.SQLiteTT on first use and returns that component
 * on every later call.
 */
using UnityEngine;

public class ad_SQL : MonoBehaviour
{
	public static SQLiter.SQLiteTT instance = null;
	// Use this for initialization
	void Start ()
	{
	 
	}
	public static SQLiter.SQLiteTT GetInstance()
	{
		if (instance == null) {
			GameObject go = new GameObject ();
			go.name = "SQL";
			instance = go.AddComponent (typeof(SQLiter.SQLiteTT)) as SQLiter.SQLiteTT;
		}
		return instance;
	}
}
