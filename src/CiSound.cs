using UnityEngine;

public class CiSound : MonoBehaviour {

    public AudioClip _catSound;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

    void CiSoundPlay()
    {
        if (SoundMgr.soundChk)
        {
            // Replaces the source's current clip; Play restarts it when already playing.
            GetComponent<AudioSource>().clip = _catSound;
            GetComponent<AudioSource>().Play();
        }
    }
}
