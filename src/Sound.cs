/*
 * Holds the settings for one named sound, and keeps its AudioSource alongside, hidden from the
 * Inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class Sound
{
	public string name;
	public AudioClip clip;
	public float volume = 1f;
	public float volumeVariance;
	public float pitch = 1f;
	public float pitchVariance;
	public bool loop;

	[HideInInspector]
	public AudioSource source;
}
