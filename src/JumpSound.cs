/*
 * Plays this object's AudioSource 2.6 seconds after Start, replacing any source assigned in the
 * inspector.
 */
using UnityEngine;

public class JumpSound : MonoBehaviour
{
    public AudioSource jumpSound;
    void Start()
    {
        jumpSound = GetComponent<AudioSource>();
        jumpSound.PlayDelayed(2.6f);
    }
}
