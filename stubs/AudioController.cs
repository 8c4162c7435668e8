// Plain stand-in for the audio toolkit and the sound device: it logs what it is asked to play.
using UnityEngine;

public class AudioController
{
	public static void Play(string audioID) { Debug.Log("AudioController.Play " + audioID); }
}
