using UnityEngine;

namespace Assets.Scripts.Gameplay.TriangleScripts.Actions
{
    /**
	 * Used to store particle system states on undo, to show particles again after an undo
	 */
    public class TriangleParticleAction : TriangleActionBase
    {
        /// <summary>
        /// May be null; undo then does nothing.
        /// </summary>
        ParticleSystem particleSystem;

        public TriangleParticleAction(GameObject triangle, ParticleSystem particleSystem) : base(triangle)
        {
            this.particleSystem = particleSystem;
        }

        /**
		 * Turn the emissions for the triangle back on
		 */
        public override void UndoAction()
        {
            if (particleSystem != null)
            {
                ParticleSystem.EmissionModule em = particleSystem.emission;
                // Turns emission back on for the triangle after an undo.
                em.enabled = true;
            }
        }
    }
}
