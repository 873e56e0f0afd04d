using DG.Tweening;
using UnityEngine;

/// <summary>
/// BGM and SE players on one object kept across scenes.
/// </summary>
public static class Sound
{
    static AudioSource bgmSource;
    static AudioSource seSource;

    public static void Initialize()
    {
        var soundObject = new GameObject("Sound");
        Object.DontDestroyOnLoad(soundObject);
        bgmSource = soundObject.AddComponent<AudioSource>();
        bgmSource.loop = true;
        seSource = soundObject.AddComponent<AudioSource>();
    }

    public static void PlaySE(string seName, float volume = 1)
    {
        seSource.PlayOneShot(Resources.Load<AudioClip>("Sounds/SE/" + seName), volume);
    }

    public static void PlayBGM(string bgmName)
    {
        // フェードアウト中なら止めてから鳴らす
        bgmSource.DOKill();
        bgmSource.clip = Resources.Load<AudioClip>("Sounds/BGM/" + bgmName);
        bgmSource.volume = 1;
        bgmSource.Play();
    }

    /// <summary>
    /// Fades the BGM out over fadeTime seconds, then stops it.
    /// </summary>
    public static void StopBGM(float fadeTime)
    {
        bgmSource.DOFade(0, fadeTime).OnComplete(() => bgmSource.Stop());
    }

    public static void StopAllSE()
    {
        seSource.Stop();
    }

    public static void StopAllSound()
    {
        StopAllSE();
        bgmSource.DOKill();
        bgmSource.Stop();
    }
}
