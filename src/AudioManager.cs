/*
 * Gives each Sound its own AudioSource in Awake, routed to one mixer group, and plays sounds by
 * name with a random spread of volume and pitch.
 */
using UnityEngine;
using UnityEngine.Audio;

public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    public AudioMixerGroup mixerGroup;
    public Sound[] sounds;

    void Awake()
    {
        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.loop = s.loop;
            s.source.outputAudioMixerGroup = mixerGroup;
        }
    }

    public void Play(string sound, float pitch = 0)
    {
        // Takes the first Sound whose name matches; an unknown name only logs a warning.
        Sound s = System.Array.Find(sounds, item => item.name == sound);

        if (s == null)
        {
            Debug.LogWarning("Sound: " + sound + " not found!");
            return;
        }

        // With volume 1 and volumeVariance 0.2, the factor lies in 0.9 to 1.1.
        s.source.volume = s.volume * (1 + Random.Range(-s.volumeVariance / 2, s.volumeVariance / 2));
        // A pitch of 0 means use the Sound's own pitch with variance; any other value is used
        // exactly.
        if(pitch == 0)
        {
            s.source.pitch = s.pitch * (1 + Random.Range(-s.pitchVariance / 2, s.pitchVariance / 2));
        }
        else
        {
            s.source.pitch = pitch;
        }
        s.source.Play();
    }

    public void SwitchMute(bool mute)
    {
        // AudioListener.pause pauses all audio in the game, not only these sources.
        AudioListener.pause = mute;
    }
}
