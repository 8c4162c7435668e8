/*
 * On start, additively loads the Login scene on top of this one.
 */
using UnityEngine;

public class TutorialSceneManager : MonoBehaviour
{
	private void Start ()
	{
        Application.LoadLevelAdditive("Login");
	}
	
	private void Update ()
	{
	}
}
