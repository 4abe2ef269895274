using UnityEngine;

public class RocketEffects : SingletonBehaviour<RocketEffects>
{
	public ParticleSystem m_constructParticle;

	public void PlayConstructParticle()
	{
		m_constructParticle.Play();
	}
}
