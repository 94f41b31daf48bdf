using UnityEngine;

/// <summary>
/// Plays one-shot tones from Audio/Tone/<ToneType name> on its own AudioSource.
/// </summary>
public class AudioManager : MonoBehaviour {
	public static AudioManager Instance;
	private AudioSource audioSource;

	void Awake(){
		Instance=this;
		audioSource=GetComponent<AudioSource>();
		if(audioSource==null){
			audioSource=gameObject.AddComponent<AudioSource>();
		}
	}

	public void PlayTone(ToneType type){
		audioSource.PlayOneShot(Resources.Load("Audio/Tone/"+type) as AudioClip);
	}

	/// <summary>
	/// Plays one of the count consecutive tones starting at first.
	/// </summary>
	public void PlayRandomTone(ToneType first,int count){
		PlayTone(first+Random.Range(0,count));
	}
}
