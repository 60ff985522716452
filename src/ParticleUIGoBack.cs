/*
 * Pulls the particles of every child particle system toward stopPosObj, harder as each particle
 * nears the end of its life, so emitted particles converge on that target. Awake gathers the
 * systems and preallocates one particle buffer per system. LateUpdate reads the live particles
 * into those buffers, moves them and writes them back. The same LateUpdate also increments
 * newhomePlayMng.BaRotationNum once per timeNum seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParticleUIGoBack : MonoBehaviour {

    private ParticleSystem[] m_particleSystemArr;

    public GameObject startPosObj;
    public GameObject stopPosObj;
    public float timeNum = 1f;

    private List<ParticleSystem.Particle[]> m_particleArrayList = new List<ParticleSystem.Particle[]>();
    protected float curtimecount;

    void Awake()
    {
        // Every direct child must carry a ParticleSystem, since the next loop uses each entry.
        m_particleSystemArr = new ParticleSystem[this.transform.childCount];
        for (int i = 0; i < this.transform.childCount; ++i)
        {
            ParticleSystem ps = this.transform.GetChild(i).GetComponent<ParticleSystem>();
            m_particleSystemArr[i] = ps;
        }
        for (int i = 0; i < m_particleSystemArr.Length; ++i)
        {
            // World simulation space keeps particle positions in world coordinates, matching the
            // stopPosObj position they are lerped toward; buffers sized to maxParticles can hold
            // every live particle.
            m_particleSystemArr[i].simulationSpace = ParticleSystemSimulationSpace.World;
            ParticleSystem.Particle[] arrayParticles = new ParticleSystem.Particle[m_particleSystemArr[i].maxParticles];
            m_particleArrayList.Add(arrayParticles);
        }
    }

    void LateUpdate()
    {
        curtimecount += Time.deltaTime;
        if(curtimecount >= timeNum)
        {
            // Resetting to 0 rather than subtracting drops any excess time, so there is at most
            // one increment per frame.
            curtimecount = 0;
            GameCenter.newhomePlayMng.BaRotationNum++;
        }
        for (int i = 0; i < m_particleSystemArr.Length; ++i)
        {
            int numParticlesAlive = m_particleSystemArr[i].GetParticles(m_particleArrayList[i]);
            Vector3 changePos = stopPosObj.transform.position;
            for (int j = 0; j < numParticlesAlive; ++j)
            {
                // lifetime is the remaining life, and particles with 2.5 s or more are left alone.
                // Below that the lerp factor rises through 0.1, 0.2, 0.4, 0.6 and 0.9, and at 0.1
                // s or less the particle snaps to the target. For example, a particle 10 units
                // away at 1.0 s moves 4 units this frame.
                if (m_particleArrayList[i][j].lifetime < 2.5f && m_particleArrayList[i][j].lifetime > 1.8f) 
                {
                    m_particleArrayList[i][j].position = Vector3.Lerp(m_particleArrayList[i][j].position, changePos, 0.1f);
                }
                else if (m_particleArrayList[i][j].lifetime <= 1.8f && m_particleArrayList[i][j].lifetime > 1.2f)
                {
                    m_particleArrayList[i][j].position = Vector3.Lerp(m_particleArrayList[i][j].position, changePos, 0.2f);
                }
                else if (m_particleArrayList[i][j].lifetime <= 1.2f && m_particleArrayList[i][j].lifetime > 0.5f)
                {
                    m_particleArrayList[i][j].position = Vector3.Lerp(m_particleArrayList[i][j].position, changePos, 0.4f);
                }
                else if (m_particleArrayList[i][j].lifetime <= 0.5f && m_particleArrayList[i][j].lifetime > 0.3f)
                {
                    m_particleArrayList[i][j].position = Vector3.Lerp(m_particleArrayList[i][j].position, changePos, 0.6f);
                }
                else if (m_particleArrayList[i][j].lifetime <= 0.3f && m_particleArrayList[i][j].lifetime > 0.1f)
                {
                    m_particleArrayList[i][j].position = Vector3.Lerp(m_particleArrayList[i][j].position, changePos, 0.9f);
                }
                else if (m_particleArrayList[i][j].lifetime <= 0.1f)
                { 
                    m_particleArrayList[i][j].position = changePos; 
                }
            }
            // Writes back only the live count, so dead buffer entries are not revived.
            m_particleSystemArr[i].SetParticles(m_particleArrayList[i], numParticlesAlive);
        }       
    }
}
