using UnityEngine;

public class backAudio : MonoBehaviour
{
    public AudioClip start1;
    public AudioClip main;

    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
