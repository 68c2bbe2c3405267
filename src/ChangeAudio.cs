using UnityEngine;

public class ChangeAudio : MonoBehaviour {

    public AudioClip[] A;
    public int music;
    public AudioSource audio;

	// Use this for initialization
	void Start () {
        music = 0;
        audio = gameObject.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	    // GetKeyDown fires once per press, so a held key starts the clip once.
	    if(Input.GetKeyDown(KeyCode.X))
        {
            music = 1;

            // A needs at least two clips, or index 1 throws.
            audio.clip = A[music];
            audio.Play();
        }
        if (Input.GetKeyDown(KeyCode.Z))
        {
            music = 0;

            audio.clip = A[music];
            audio.Play();
        }

    }
}
