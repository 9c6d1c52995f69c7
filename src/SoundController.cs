/*
 * Builds the shared button AudioSource from the clip at start, for other screens to play.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundController : MonoBehaviour
{

    [HideInInspector]
    public AudioSource ButtonAudioSource;
    public AudioClip ButtonAudioClip;



    public virtual void Start()
    {
        if (ButtonAudioClip)
            ButtonAudioSource = GameConstants.CreateAudioSource(ButtonAudioClip, gameObject);
    }
}
