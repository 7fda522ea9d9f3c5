/*
 * Any trigger contact resets the chain. Touching a ball also plays the clip and splits that ball.
 */
using UnityEngine;

public class ChainCollision : MonoBehaviour {
    public AudioSource audioSource;
    public AudioClip audioClip;

    void OnTriggerEnter2D(Collider2D col)
    {
        Chain.IsFired = false; // enable another shoot
        if (col.tag == "Ball")
        {
            PlaySound();
            col.GetComponent<Ball>().Split();
        }
        
    }

    public void PlaySound()
    {
        audioSource.clip = audioClip;
        audioSource.Play();
    }

}
