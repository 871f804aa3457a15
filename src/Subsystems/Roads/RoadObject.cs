using UnityEngine;

namespace Subsystems.Roads{
	/// <summary>
	/// Base class for all objects that can be Dropped from the road
	/// </summary>
	public class RoadObject : MonoBehaviour {


		public Bounds bounds;
		public Rect rect;

		string m_BlockName;
		int m_Track;

		bool m_Enabled;

		/// <summary>
		/// Initializes the object.
		/// </summary>
		/// <param name="blockName">Block.</param>
		/// <param name="track">Track.</param>
		/// <param name="zPos">Z.</param>
		public virtual void Init(string blockName, int track, float y, float zPos)
		{
			m_Enabled = true;

			m_BlockName = blockName;
			// Track values 3 to 6 pick a lane at random; Random.Range(1,100) yields 1..99, so case
			// 3 splits into 33/33/33 and the two-lane cases into 50/49.
			if(track > 2)
			{
				//Random
				int rand = Random.Range(1,100);
				switch(track)
				{
				case 3:
					if(rand < 34) m_Track = 0;
					else if(rand < 67) m_Track = 1;
					else m_Track = 2;
					break;
				case 4:
					if(rand < 51) m_Track = 0;
					else m_Track = 1;
					break;
				case 5:
					if(rand < 51) m_Track = 0;
					else m_Track = 2;
					break;
				case 6:
					if(rand < 51) m_Track = 1;
					else m_Track = 2;
					break;
				}
			}
			else
			{
				m_Track = track;
			}
	
			// Lanes sit 2.5 units apart centred on x=0: track 0 is x=-2.5, 1 is 0, 2 is 2.5. Half
			// the depth is added so zPos marks the front edge, not the centre.
			transform.position = new Vector3((2.5f*m_Track) - 2.5f, y, zPos+(bounds.size.z/2));
			// The centre is lifted by the half-height so the bounds rest on y instead of
			// straddling it.
			bounds.center = new Vector3(transform.position.x,bounds.extents.y+y,transform.position.z);
			// The rect is cached here and must be rebuilt if the bounds move after Init.
			rect = Util.GameUtils.BoundsToRect(bounds);
		}//Init

		/// <returns>The rect.</returns>
		public virtual Rect GetRect(float z = 0.0f){
			return rect;
		}

		/// <returns>The drop.</returns>
		/// <param name="delayed">If set to <c>true</c> delayed.</param>
		public virtual bool Drop(bool delayed = true){
			// The delayed path waits 0.3 seconds before returning the object to the pool.
			if(delayed){
				Invoke("DelayedDrop", 0.3f);
			}
			else{
				DelayedDrop();
			}
			return true;
		}

		void DelayedDrop()
		{
			Pool.DropObject(gameObject);
		}

		/// <summary>
		/// This is method is called when the player collide.
		/// </summary>
		/// <param name="cType">Collision Type</param>
		public virtual bool OnPlayerCollide(CollisionType cType){
			// Pushes the collision event only; subclasses decide what the hit does to the object
			// itself.
			InstanceEvents.PushEvent( InstanceEvents.playerCollisionEvent.Setup(this,cType) );
			return true;
		}//OnPlayerCollide

		/// <returns>The Y.</returns>
		/// <param name="z">The z coordinate.</param>
		public virtual float GetY(float z){
			return bounds.max.y;
		}

		/// <returns>The Playable Z.</returns>
		public virtual float GetZ(){
			return transform.position.z;
		}

		/// <returns>The track.</returns>
		public int GetTrack(){
			return m_Track;
		}

		/// <returns>The block.</returns>
		public string GetBlock(){
			return m_BlockName;
		}

			/// <summary>
		/// Disable the object.
		/// </summary>
		public void Disable(){
			m_Enabled = false;
		}

		public bool IsEnabled(){
			return m_Enabled;
		}

		public virtual void OnDrawGizmos()
		{
			Gizmos.color = Color.red;
			// At runtime the bounds centre is in world space; in the editor it is treated as an
			// offset from the transform.
			if(Application.isPlaying)
				Gizmos.DrawWireCube(bounds.center, bounds.size);	
			else
			{
				Gizmos.DrawWireCube(transform.position + bounds.center, bounds.size);	
			}	
		}
	}
}
