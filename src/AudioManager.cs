using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioClip[] playlist;
    public AudioSource audioSource;

    private void Start()
    {
        // Expects at least one clip in the playlist; only the first clip is ever played, and only
        // once at start.
        audioSource.clip = playlist[0];
        audioSource.Play();
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
