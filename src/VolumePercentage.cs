/*
 * Converts slider values to decibels with 20 times log10 and writes them to exposed mixer
 * parameters; for example, 1 gives 0 dB and 0.5 gives about -6 dB.
 */
using UnityEngine;
using UnityEngine.Audio;

public class VolumePercentage : MonoBehaviour
{
    public AudioMixer audioVolume;
    public AudioMixer audioEffects;
    
    public void setVolume(float volume)
    {
        audioVolume.SetFloat("Volume", Mathf.Log10(volume) * 20);
    }

    public void setEffects(float volume)
    {
        audioEffects.SetFloat("Sound Effects", Mathf.Log10(volume) * 20);
    }
}
