/*
 * Plays start1 once, then switches the same AudioSource to the main clip on loop when playback
 * stops.
 */
using UnityEngine;

public class backAudio : MonoBehaviour
{
    public AudioClip start1;
    public AudioClip main;

    private void Start()
    {
        AudioSource source = GetComponent<AudioSource>();
        source.clip = start1;
        source.Play();
    }

    // Update is called once per frame
    private void Update()
    {
        AudioSource source = GetComponent<AudioSource>();
        // Once main is looping, isPlaying stays true, so this branch runs only after start1 ends.
        if (!source.isPlaying)
        {
            source.clip = main;
            source.loop = true;
            source.Play();
        }
    }
}
