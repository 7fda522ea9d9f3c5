using UnityEngine;

public class GameMaster : MonoBehaviour {
    public AudioClip Background;
    public AudioSource audioSource;
	// Use this for initialization
	void Start ()
    {
        // Starts the background music each time this scene loads.
        PlaySound();
    }

    public void PlaySound()
    {
        audioSource.clip = Background;
        audioSource.Play();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
