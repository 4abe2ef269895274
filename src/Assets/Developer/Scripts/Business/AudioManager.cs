using UnityEngine;

public class AudioManager : SingletonBehaviour<AudioManager>
{
	[System.Serializable]
	public class AudioClips
	{
		public AudioClip spawnPeople;
		public AudioClip rocketConstruct;
	}

	public AudioClips Clips;
	public AudioSource m_sfxSource;

	private void Start()
	{
		SetAudioState(SaveData.AudioEnabled(), false);
	}

	public void PlaySFX(AudioClip clip, float volume = 1f)
	{
		m_sfxSource.PlayOneShot(clip, volume);
	}

	public static void SetAudioState(bool enabled, bool save)
	{
		AudioListener.volume = enabled ? 1f : 0f;

		if(save)
			SaveData.SetAudio(enabled);
	}
}
