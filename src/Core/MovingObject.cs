/*
 * Holds a velocity per axis, which Move applies by translating the transform by velocity times
 * frame time in the object's own local space; SetVy is virtual so subclasses can react to changes
 * in vertical speed.
 */
using UnityEngine;

namespace Core
{
	public class MovingObject : BreakLooseObject {
		
		float	m_Vx;
		float	m_Vy;
		float	m_Vz;

		public MovingObject() {}
		
		public void Move(float deltaTime) {
			gameObject.transform.Translate( m_Vx*deltaTime, m_Vy*deltaTime, m_Vz*deltaTime );
		}
		
		public void SetSpeed(Vector3 speed) {
			m_Vx = speed.x;
			m_Vy = speed.y;
			m_Vz = speed.z;
		}
		
		public float GetVx() {
			return m_Vx;
		}
		
		public void SetVx(float vx) {
			m_Vx = vx;
		}
		
		public float GetVy() {
			return m_Vy;
		}
		
		virtual public void SetVy(float vy) {
			m_Vy = vy;
		}
		
		public float GetVz() {
			return m_Vz;
		}
		
		public void SetVz(float vz) {
			m_Vz = vz;
		}
	}
}
