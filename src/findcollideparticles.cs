/*
 * Runs each frame after Update. It removes from the legacy particle emitter every particle whose
 * energy is above burstEnergy, and spawns explosionObject at that particle's position when one is
 * assigned. The remaining particles are gathered by index and written back as a new, shorter
 * array.
 */
using UnityEngine;

[System.Serializable]
public class findcollideparticles : MonoBehaviour
{
    public float burstEnergy;
    public Transform explosionObject;
    
    public findcollideparticles()
    {
        burstEnergy = 10;
    }
    
    public void LateUpdate ()
    {
        var particles = particleEmitter.particles;
        
        var index = new int[particles.Length];
        var count = 0;
        
        for (var i = 0; i<particleEmitter.particleCount; i++)
        {
            if (particles[i].energy > burstEnergy)
            {
                particles[i].color = Color.yellow;
                if (explosionObject)
                    Instantiate(explosionObject, particles[i].position, Quaternion.identity);
            }
            else 
            {
                // Records the positions of the particles to keep, so the second loop can copy them
                // in their original order.
                index[count++] = i;
            }
        }
        
        var tempParticles = new Particle[count];
        
        for (var j = 0; j < count; j++)
        {
            tempParticles[j] = particles[index[j]];
        }
        
        // Assigning the filtered array replaces the emitter's particles, so the ones above the
        // threshold disappear, along with the yellow colour set on them.
        particleEmitter.particles = tempParticles;
    }

}
