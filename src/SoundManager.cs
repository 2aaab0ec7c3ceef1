/*
 * Plays the clip in Resources/Sound named after the enum value, and skips it when none loads.
 */
using UnityEngine;

[System.Serializable]
public class SoundManager
{
    public virtual void PlaySound(ESndGameSound sound)
    {
        AudioClip clip = Resources.Load("Sound/" + sound) as AudioClip;
        if (clip)
            AudioSource.PlayClipAtPoint(clip, Vector3.zero);
    }
}
