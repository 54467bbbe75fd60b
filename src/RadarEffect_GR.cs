using UnityEngine;

public class RadarEffect_GR : MonoBehaviour {

	public Rigidbody m_rigidbody;
	public AudioClip radarSoundClip;
	AudioSource radarSoundSource;  
	
	// Use this for initialization
	void Start () {	
		m_rigidbody = GetComponent<Rigidbody>();
		radarSoundSource = gameObject.AddComponent<AudioSource>();
		radarSoundSource.clip = radarSoundClip;
		// The clip starts playing before loop and volume are set.
		radarSoundSource.Play();
		radarSoundSource.loop = false;
		radarSoundSource.volume = 0.08f;
		// The effect object removes itself after 2 seconds.
		Destroy(gameObject, 2);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
