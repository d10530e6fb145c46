/*
 * Holds the music and click sources. isMute reads only the music source but sets both.
 * PlayGameBackgroundMusic starts the music only when it is not already playing, so repeated calls
 * do not restart it.
 */
using UnityEngine;

/// <summary>
/// 背景音乐和点击音效，静音时都没有声音
/// </summary>
public class SoundManager : MonoBehaviour
{
    [SerializeField] private AudioSource m_Music;
    [SerializeField] private AudioSource m_Click;

    public bool isMute
    {
        get
        {
            return m_Music.mute;
        }
        set
        {
            m_Music.mute = value;
            m_Click.mute = value;
        }
    }

    public void PlayGameBackgroundMusic()
    {
        if (!m_Music.isPlaying)
        {
            m_Music.Play();
        }
    }

    public void PlayClickSound()
    {
        m_Click.Play();
    }
}
