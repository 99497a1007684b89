/*
 * The owner of TrailParticles. NewTrail(duration, delay), both in milliseconds, starts a trail:
 * after the delay, a particle is dropped at the emitter's position every emitInterval seconds until
 * the duration has passed. Every live particle gets MyUpdate each frame until it returns false; it
 * is then hidden and pooled, and Reset when it is dropped again. The particles are not parented, so
 * they stay where they were dropped behind the car, and OnDestroy destroys them.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrailEmitter : MonoBehaviour
{
	public TrailParticle particlePrefab;
	public float emitInterval = 0.05f;

	private List<TrailParticle> m_Active = new List<TrailParticle>();
	private List<TrailParticle> m_Pool = new List<TrailParticle>();
	private float m_StartTime;
	private float m_EndTime;
	private float m_NextEmitTime;

	public void NewTrail(int duration, int delay)
	{
		m_StartTime = Time.time + delay / 1000f;
		m_EndTime = m_StartTime + duration / 1000f;
		m_NextEmitTime = m_StartTime;
	}

	void Update()
	{
		if (Time.time >= m_NextEmitTime && Time.time < m_EndTime)
		{
			Emit();
			m_NextEmitTime = Time.time + emitInterval;
		}
		for (int i = m_Active.Count - 1; i >= 0; i--)
		{
			if (!m_Active[i].MyUpdate())
			{
				m_Active[i].gameObject.SetActive(false);
				m_Pool.Add(m_Active[i]);
				m_Active.RemoveAt(i);
			}
		}
	}

	void Emit()
	{
		TrailParticle particle;
		if (m_Pool.Count > 0)
		{
			particle = m_Pool[m_Pool.Count - 1];
			m_Pool.RemoveAt(m_Pool.Count - 1);
			particle.gameObject.SetActive(true);
		}
		else
		{
			particle = Instantiate(particlePrefab);
		}
		particle.Reset();
		particle.transform.position = transform.position;
		m_Active.Add(particle);
	}

	void OnDestroy()
	{
		for (int i = 0; i < m_Active.Count; i++)
		{
			Destroy(m_Active[i].gameObject);
		}
		for (int i = 0; i < m_Pool.Count; i++)
		{
			Destroy(m_Pool[i].gameObject);
		}
	}
}
