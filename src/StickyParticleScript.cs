/*
 * Pauses this object's particle emission while a collider on the triangle layer overlaps its
 * trigger, and resumes emission when that collider leaves.
 */
using UnityEngine;

public class StickyParticleScript : MonoBehaviour {

	
	// Use this for initialization
	
	public StickyParticleScript()
	{
	}
	
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.layer == LayerMask.NameToLayer(Constants.TRIANGLE_LAYER)){
			
			ParticleSystem ps = this.GetComponent<ParticleSystem>();
			ParticleSystem.EmissionModule em = ps.emission;
			// Disabling emission stops new particles; those already emitted keep living.
			em.enabled = false;
		}
	}
	
	void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.layer == LayerMask.NameToLayer(Constants.TRIANGLE_LAYER)){
			
			ParticleSystem ps = this.GetComponent<ParticleSystem>();
			ParticleSystem.EmissionModule em = ps.emission;
			em.enabled = true;
		}
	}
}
