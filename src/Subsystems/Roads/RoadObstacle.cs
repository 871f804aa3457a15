using UnityEngine;
using System;

namespace Subsystems.Roads{
	/// <summary>
	/// Base class for all Road Obstacles
	/// </summary>
	public class RoadObstacle : RoadObject {

		public bool m_CanPassRolling;
		public bool m_DeadlyOnFrontalHit;
		public bool m_ExplodeOnFrontalHit;
		public GameObject m_Model;
		public bool m_CanRotate180;
		public float m_FineRandomRotation;
		
		bool m_IgnoreFrontalHit;
		bool m_FallAfter;
		RoadObstacle m_NextObstacle;

		float m_LastCollision;

		public override void Init(string blockName, int track, float y, float zPos){
			base.Init(blockName, track, y, zPos);

			m_FallAfter = true;
			m_IgnoreFrontalHit = false;
			m_NextObstacle = null;
			// Starts above the 0.5 second gap so the first collision after Init is always handled.
			m_LastCollision = 100.0f;

			if(m_Model != null)
			{
				float rot = 0;
				if(m_CanRotate180)
				{
					if(UnityEngine.Random.Range(0, 100) > 50) rot = 180;
				}
		
				// Rotation replaces the one of an earlier use, so a pooled model does not keep
				// turning on each reuse.
				m_Model.transform.localRotation = Quaternion.Euler(0, rot+UnityEngine.Random.Range(-m_FineRandomRotation, m_FineRandomRotation), 0);
			}
			
		}//Init

		public void FallCheck(RoadObstacle roadObstacle)
		{
			// Chains this obstacle to one that begins within 0.3 units behind it at almost the
			// same top height, so the player runs across both without falling between them.
			if((roadObstacle.bounds.min.z - bounds.max.z) < 0.3f)
			{
				if(Mathf.Abs(bounds.max.y - roadObstacle.bounds.max.y) < 0.3f)
				{
					m_FallAfter = false;
					m_NextObstacle = roadObstacle;
					// The next obstacle stops counting as a frontal hit because the player reaches
					// it from this one's top.
					m_NextObstacle.SetIgnoreFrontalHit();
				}
			}
		}//FallCheck

		public override bool OnPlayerCollide(CollisionType cType){
			// Collisions are throttled: a hit is acted on only once more than 0.5 seconds of frame
			// time have built up.
			m_LastCollision += Time.deltaTime;
			if(m_LastCollision > 0.5f)
			{
				m_LastCollision = 0.0f;
				base.OnPlayerCollide(cType);

				if(cType != CollisionType.Deadly){
					if(m_ExplodeOnFrontalHit)
					{
						Explode();
					}
				}
				else if(IsDeadlyOnFrontalHit() && Game.GetGame().player.WithFuryAttack()){
					Explode();
				}
				else if(!IsDeadlyOnFrontalHit()){
					Explode();
				}
				return true;
			}
			return false;
		}//OnPlayerCollide

		/// <returns><c>true</c>, if after is falling, <c>false</c> otherwise.</returns>
		public bool FallAfter(){
			return m_FallAfter;
		}//FallAfter

		/// <returns><c>true</c> if we should ignore frontal hit, <c>false</c> otherwise.</returns>
		public bool IgnoreFrontalHit(){
			return m_IgnoreFrontalHit || this is Ramp;
		}//IgnoreFrontalHit

		/// <summary>
		/// Sets the ignore frontal hit.
		/// </summary>
		public void SetIgnoreFrontalHit(){
			m_IgnoreFrontalHit = true;
		}//SetIgnoreFrontalHit

		/// <returns><c>true</c>, if on frontal hit is deadly, <c>false</c> otherwise.</returns>
		public bool IsDeadlyOnFrontalHit(){
			return m_DeadlyOnFrontalHit;
		}//IsDeadlyOnFrontalHit

		/// <returns>The pass rolling.</returns>
		public bool CanPassRolling(){
			return m_CanPassRolling;
		}//CanPassRolling

		public void Explode(){
			Disable();
			// Chained obstacles blow up together, so a run of linked blocks goes in one go.
			if(m_NextObstacle != null)
				m_NextObstacle.Explode();
						
			Effects.Play("CFXM2_GroundRockHit", Game.GetGame().player.transform.position+(Vector3.forward*4.5f));

			Drop(false);//We don't want delayed.
		}


	}
}
