/*
 * Hands holds a used flag; Role, serializable, pairs a title with names.
 */
using UnityEngine;

public class Hands {

	public bool used;
}
[System.Serializable]
public class Role{
	
	public string roleTitle;
	public string[] personName;
}
