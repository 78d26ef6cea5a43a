/*
 * Asset holding the background music clip and the tap sound clips.
 */
using UnityEngine;

namespace Container
{
    [System.Serializable]
    public class AudioContainer : ScriptableObject
    {
        public AudioClip bgm;
        /// <summary>
        /// The tap sound plays only element 0.
        /// </summary>
        public AudioClip[] push_se;

        public static void Setup(ref AudioContainer container)
        {

        }

        public static AudioContainer Setup()
        {
            return null;
        }
    }
}
