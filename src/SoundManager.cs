using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the scene's BGM and SE clips by index, at the volumes held in volume.
/// </summary>
public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
    [Serializable]
    public class SoundVolume
    {
        public float BGM = 1.0f;
        public float SE = 1.0f;
    }

    public SoundVolume volume = new SoundVolume();

    public AudioClip[] BGM;
    public AudioClip[] SE;

    //BGMのフェードアウトにかける秒数
    public float fadeTime = 1.0f;

    private AudioSource BGMsource;
    private AudioSource SEsource;

    private void Awake()
    {
        BGMsource = gameObject.AddComponent<AudioSource>();
        BGMsource.loop = true;
        SEsource = gameObject.AddComponent<AudioSource>();
    }

    public void PlayBGM(int index)
    {
        BGMsource.clip = BGM[index];
        BGMsource.volume = volume.BGM;
        BGMsource.Play();
    }

    /// <summary>
    /// Fades the playing BGM out over fadeTime, then plays BGM index.
    /// </summary>
    public void PlayBGM_Fade(int index)
    {
        StartCoroutine(FadeBGM(index));
    }

    private IEnumerator FadeBGM(int index)
    {
        for (float t = fadeTime; t > 0f; t -= Time.deltaTime)
        {
            BGMsource.volume = volume.BGM * t / fadeTime;
            yield return null;
        }

        PlayBGM(index);
    }

    public void PlaySE(int index)
    {
        SEsource.PlayOneShot(SE[index], volume.SE);
    }

    public void StopBGM()
    {
        BGMsource.Stop();
    }
}
