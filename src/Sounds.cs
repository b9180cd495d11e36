using UnityEngine;

public class Sounds : MonoBehaviour
{
    public static Sounds Instance;
    public AudioClip[] clips;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Plays the clip of that name once through the AudioSource on this object; a name it lacks plays nothing.
    /// </summary>
    public void SubscribeOneShot(string name)
    {
        foreach (AudioClip clip in clips)
        {
            if (clip.name == name)
            {
                GetComponent<AudioSource>().PlayOneShot(clip);
                return;
            }
        }
    }
}
