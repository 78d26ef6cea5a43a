/*
 * Keeps a pool of AudioSource components on one persistent object and plays clips through it,
 * tagging each source as a sound effect or background music. Play reuses the first idle source and
 * adds one more when all are busy, while Stop and IsPlaying filter the pool by clip and tag. Four
 * sources are added on each OnEnable, and the static instance is set by the first Awake. Clips
 * come from an AudioContainer asset, and volume is written to the mixer's MasterVolume parameter.
 */
using Container;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class AudioController : DontDestroyOnLoadObject
{
    [SerializeField]
    private AudioMixer mixer;
    [Space(5f)]
    [Header("Container")]
    [SerializeField]
    private AudioContainer audio_container;
    public static AudioController instance { get; private set; }
    /// <summary>
    /// SetBgmEnabled compares against this flag, so it only acts when the value changes.
    /// </summary>
    private bool bgmEnabled = true;
    /// <summary>
    /// When false, Play drops requests tagged SE, but sources already playing keep playing.
    /// </summary>
    private bool seEnabled = true;

    /// <summary>
    /// The pool of sources; entries are added and never removed.
    /// </summary>
    private List<Sound> list = new List<Sound>();

    /// <summary>
    /// The tag is the one from the last Play that used this source and stays after the clip ends.
    /// </summary>
    public class Sound
    {
        public AudioSource source;
        public SoundType type;
    }

    public enum SoundType
    {
        None = 0,
        SE,
        BGM,
    }

    public void PlayBGM(AudioClip clip = null, bool loop = true)
    {
        if (clip == null)
        {
            clip = audio_container.bgm;
        }
        Play(clip, SoundType.BGM, loop);
        ExUtils.DebugRed("AudioController Play BGM");
    }

    public void StopBGM()
    {
        // Only sources playing this exact clip with the BGM tag are stopped, so a different clip
        // passed to PlayBGM keeps playing.
        var clip = audio_container.bgm;
        Stop(clip, SoundType.BGM);
    }

    public void Play(AudioClip clip, SoundType type = SoundType.SE, bool loop = false)
    {
        if (clip == null)
        {
            return;
        }

        if (type == SoundType.SE && !seEnabled)
        {
            return;
        }

        // Idle means not playing, so a source whose clip ended or was stopped is reused.
        List<Sound> playlist = list.Where(p => !p.source.isPlaying).ToList();

        if (playlist.Count == 0)
        {
            // The new source has not started, so the second query finds it.
            Add();
            playlist = list.Where(p => !p.source.isPlaying).ToList();
        }

        if (playlist == null || playlist.Count < 1)
        {
            return;
        }

        // The first idle source in pool order is taken, and its old tag is overwritten.
        playlist[0].type = type;
        playlist[0].source.clip = clip;
        playlist[0].source.loop = loop;
        playlist[0].source.Play();
    }

    public void Stop(AudioClip clip, SoundType type = SoundType.None)
    {
        List<Sound> playlist = null;

        // Both given stops playing sources with that clip and tag; only a tag stops every playing
        // source with that tag; only a clip stops it under any tag; neither does nothing.
        if (clip != null && type != SoundType.None)
        {
            playlist = list.Where(p => p.source.isPlaying).Where(ppp => ppp.source.clip == clip).Where(pp => pp.type == type).ToList();
        }

        else if (type != SoundType.None)
        {
            playlist = list.Where(p => p.source.isPlaying).Where(pp => pp.type == type).ToList();
        }

        else if (clip != null)
        {
            playlist = list.Where(ppp => ppp.source.clip == clip).Where(p => p.source.isPlaying).ToList();
        }

        else
        {
            return;
        }

        foreach (Sound it in playlist)
        {
            it.source.Stop();
        }
    }

    public bool IsPlaying(AudioClip clip, SoundType type = SoundType.None)
    {
        if (clip == null)
        {
            return false;
        }

        List<Sound> playlist = null;

        // None matches any tag.
        if (type == SoundType.None)
        {
            playlist = list.Where(p => p.source.isPlaying).ToList();
        }

        else
        {
            playlist = list.Where(p => p.source.isPlaying).Where(pp => pp.type == type).ToList();
        }

        return playlist.Any(ppp => ppp.source.clip == clip);
    }

    public float masterVolume
    {
        set
        {
            // Maps 0..1 onto -80..0 dB, for example 0.5 gives -40; Mathf.Lerp clamps the value, so
            // anything outside 0..1 gives an end point.
            mixer.SetFloat("MasterVolume", Mathf.Lerp(-80f, 0f, value));
        }
    }

    public void SetBgmEnabled(bool enabled)
    {
        if (bgmEnabled == enabled)
        {
            return;
        }

        bgmEnabled = enabled;

        if (!bgmEnabled)
        {
            StopBGM();
        }
        else
        {
            PlayBGM();
        }
    }

    public void SetSeEnabled(bool enabled)
    {
        seEnabled = enabled;
    }

    protected override void Awake()
    {
        if (instance != null)
        {
            return;
        }

        instance = this;
        base.Awake();
    }

    private void Add()
    {
        Sound s = new Sound();
        AudioSource audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.playOnAwake = false;
        // Routes each source to the first group the mixer lookup returns.
        audioSource.outputAudioMixerGroup = mixer.FindMatchingGroups("")[0];
        s.source = audioSource;
        list.Add(s);
    }

    private void OnEnable()
    {
        for (int i = 0; i < 4; i++)
        {
            Add();
        }
    }

    private void Start()
    {
        // A stored 0 gives volume 0 (-80 dB); any other stored value, or no key, gives full
        // volume.
        instance.masterVolume = PlayerPrefs.GetInt("soundTag", 1) == 0 ? 0 : 1;
    }

    public void PlayTap()
    {
        // Uses element 0 as a non-looping sound effect.
        Play(audio_container.push_se[0]);
    }

    public void PlayClean()
    {

    }

    public void PlayOk()
    {

    }

    public void PlayMove()
    {

    }

    public void PlayGetItem()
    {

    }
}
