/*
 * Plays EatSound when Update sees the static SoundUp flag, which ScoreCube sets. Also offers a
 * single-clip player, a random clip picker with random pitch, and a global mute toggle.
 */
using UnityEngine;

public class SoundManeger : MonoBehaviour
{
    public static SoundManeger instance = null;

    public AudioClip EatSound;

    public AudioSource efxSource;
    public AudioSource musicSource;     //음악효과

    public static bool SoundUp;

    public float lowPitchRange = 0.95f;
    public float highPitchRandge = 1.05f;

    bool soundToggle = true;

    private void Awake()
    {
        SoundUp = false;
    }
    void Update()
    {
        // Several pickups in one frame share the one flag, so the clip plays once; clearing the
        // flag afterwards stops it replaying every frame.
        if (SoundUp)
        {
            EatSounds(EatSound);
            SoundUp = false;
        }
    }

    public void PlaySingle(AudioClip clip)  // 재생시켜줌
    {
        efxSource.clip = clip;
        efxSource.Play();
    }

    public void RandomizeSfx(params AudioClip[] clips)     // 배열로 들어 옴.
    {

        // The int overload of Random.Range excludes its upper bound, so the index stays within a
        // non-empty array.
        int randomIndex = Random.Range(0, clips.Length); //랜덤으로 들어온 아무 음악
        float randomPitch = Random.Range(lowPitchRange, highPitchRandge);
        efxSource.pitch = randomPitch;
        efxSource.clip = clips[randomIndex];
        efxSource.Play();

    }
    public void MuteToggle()
    {
        soundToggle = !soundToggle;
        // AudioListener.volume scales all audio in the scene, music included.
        if (soundToggle) { AudioListener.volume = 1; }   // 모든 오디오 동시에 조정 1 
        else AudioListener.volume = 0f;  // 0이면 음량 다 꺼짐
    }

    public void EatSounds(AudioClip clip)  // 재생시켜줌
    {
        efxSource.clip = clip;
        efxSource.Play();
    }

}
