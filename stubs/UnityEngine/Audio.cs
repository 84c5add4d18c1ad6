// Stands in for Unity's engine API (UnityEngine), written from this project's calls: sound, with no sound made.
namespace UnityEngine;

public static class AudioListener
{
    public static float volume = 1;
}

public class AudioClip : Object
{
    public float length { get; private set; }

    /// <summary>
    /// Channels are dropped here; Unity's clip keeps them.
    /// </summary>
    public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
    {
        AudioClip clip = new AudioClip();
        clip.name = name;
        clip.length = (float)lengthSamples / frequency;
        return clip;
    }
}

public class AudioSource : Behaviour
{
    public AudioClip clip;

    public bool loop;

    private bool played;

    private float start;

    // A clip plays for its length in unscaled time, then stops unless it loops.
    public bool isPlaying
    {
        get { return played && (loop || Engine.time - start < clip.length); }
    }

    public void Play()
    {
        played = true;
        start = Engine.time;
    }
}
