// Stand-in for the Unity engine (a plain one: nothing is drawn).
// ParticleSystem: nothing is simulated; the particles given by SetParticles are those GetParticles returns.
using System;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        Particle[] m_Particles = new Particle[0];

        public ParticleSystemSimulationSpace simulationSpace = ParticleSystemSimulationSpace.Local;
        public int maxParticles = 1000;

        /// <summary>Copies the live particles into the buffer; returns how many.</summary>
        public int GetParticles(Particle[] particles)
        {
            int n = Math.Min(particles.Length, m_Particles.Length);
            Array.Copy(m_Particles, particles, n);
            return n;
        }

        public void SetParticles(Particle[] particles, int size)
        {
            int n = Math.Min(Math.Min(size, particles.Length), maxParticles);
            m_Particles = new Particle[n];
            Array.Copy(particles, m_Particles, n);
        }

        internal override void CopyEngineState(Component source)
        {
            ParticleSystem ps = (ParticleSystem)source;
            simulationSpace = ps.simulationSpace;
            maxParticles = ps.maxParticles;
        }

        public struct Particle
        {
            public Vector3 position;
            /// <summary>Seconds left to live.</summary>
            public float lifetime;
        }
    }

    public enum ParticleSystemSimulationSpace
    {
        Local = 0,
        World = 1
    }
}
