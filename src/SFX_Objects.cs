using UnityEngine;

/// <summary>
/// The gameplay scene's sounds; the clips play once through FXAudioSource.
/// </summary>
[System.Serializable]
public class SFX_Objects
{
    public GameObject Background_SFX;
    public GameObject CoundDownSFX;
    public AudioSource FXAudioSource;
    public AudioClip LevelCompleteSFX;
    public AudioClip LevelFailedSFX;
    public AudioClip HornSFX;
}
