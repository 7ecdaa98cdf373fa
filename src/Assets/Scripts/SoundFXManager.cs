/*
 * Plays one-shot sounds. The first instance to wake becomes the shared instance; each call clones
 * an AudioSource prefab at a given position, plays the clip, and destroys the clone once the
 * clip's length has passed.
 */
using UnityEngine;

public class SoundFXManager : MonoBehaviour
{
    public static SoundFXManager instance;
    [SerializeField] private AudioSource soundFXObject;

    private void Awake(){
        if(instance == null){
            instance = this;
        }
    }

    public void PlaySoundFXClip(AudioClip audioclip, Transform spawn, float volume){
        AudioSource audiosource = Instantiate(soundFXObject, spawn.position, Quaternion.identity);

        audiosource.clip = audioclip;
        audiosource.volume = volume;

        audiosource.Play();
        float clipLength = audiosource.clip.length;
        Destroy(audiosource.gameObject, clipLength);
    }
}
