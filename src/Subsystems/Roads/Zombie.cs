/*
 * A road zombie whose behaviour depends on its type. STATIC zombies stay put. AGRECIVE zombies run
 * toward the player along -z once close in the same track. REACTIVE zombies run the same way, but
 * only after being shot. Update moves the zombie and calls InFrontOfPlayer, which fires a one-time
 * scream and a one-time attack reaction. A zombie dies from touching the player or from two shots.
 * Shots follow the sequence CanTakeShot, TakeShot, then StopTakingShot after the shot duration.
 */
using UnityEngine;

namespace Subsystems.Roads{
	public class Zombie : RoadObject{ 

		const int SHOTS_TO_DIE = 2;

		const float SPEED_ZOMBIE_AGRECIVE = 7.0f;
		const float SPEED_ZOMBIE_REACTIVE = 8.0f;
		const float DZ_FROM_PLAYER_TO_REACT = 6;
		const float DZ_FROM_PLAYER_TO_RUN = 30;
		const float DZ_FROM_PLAYER_TO_SCREAM = 30;
		const float DZ_FROM_PLAYER_KEEP_RUNNING = 5;
		const float DZ_FROM_PLAYER_TO_TAKE_SHOT = 40;
		
		public GameObject m_ObjectModel;
		public GameObject[] m_ShotPosition;
		
		ZombieType m_ZombieType;			

		bool m_IsDead;
		bool m_IsRunning;
		bool m_IsRunningInPause;
		bool m_IsReacted;
		bool m_Scream;
		int m_Shots;
		bool m_TakingShot;
		bool m_RunAfterShooted;
		
		#region Initialization
		
		/// <summary>
		/// This overload adds a behaviour code: 0 is STATIC, 1 is REACTIVE, 2 is AGRECIVE. Any
		/// other value leaves m_ZombieType as it was before.
		/// </summary>
		public void Init(string blockName, int track, float y, float zPos, int behaviour){
			base.Init(blockName, track, y, zPos);
						
			switch (behaviour) {
			case 0:
				m_ZombieType = ZombieType.STATIC;
				break;
			case 1:
				m_ZombieType = ZombieType.REACTIVE;
				break;
			case 2:
				m_ZombieType = ZombieType.AGRECIVE;
				break;
			}

			// Every per-life flag and the shot count are reset here, so no state carries over from
			// an earlier Init of the same object.
			m_IsDead = false;
			m_IsRunning = false;
			m_IsRunningInPause = false;
			m_IsReacted = false;
			m_Scream = false;
			m_Shots = 0;
			m_TakingShot = false;
			m_RunAfterShooted = false;

			// The run clip is picked later with Random.Range(1,3), which can only return 1 or 2,
			// so both clips get a speed here.
			m_ObjectModel.animation["Zombie Run Cycle 1"].speed = 1.45f;
			m_ObjectModel.animation["Zombie Run Cycle 2"].speed = 1.3f;

			PlayIdleAnimation();
		}//Init
		
		#endregion
		
		#region IRoadObject implementation
		
		/// <returns>The drop.</returns>
		/// <param name="delayed">If set to <c>true</c> the Drop command will be choreographed.</param>
		public override bool Drop(bool delayed){
			// A non-delayed drop happens at once. A delayed drop only happens once the zombie is
			// more than 10 units behind the player; for example, zombie z 100 and player z 111
			// gives 110 < 111, so it drops. Otherwise it returns false and stays in place.
			if(!delayed || (transform.position.z + 10) < Game.GetGame().player.GetZ()){
				base.Drop(false);
				return true;
			}else{
				return false;
			}//Block-based drop. Otherwise time-based
		}//Drop
		
		#endregion	
		
		#region Monobehaviour implementation
		
		private void OnTriggerEnter(Collider other) {
			//When the zombi collide with the player, give feedback for the player and die
			
			//Is already dead
			if(m_IsDead || Game.GetGame().player.IsDead())
				return;
						
			// The block is recorded even when the player is dying, before that branch is taken.
			Game.GetGame().lastCollisionBlock = GetBlock();
			
			//If the player is dying (he is being eating by the zombie)
			if(Game.GetGame().player.IsDying()){
				// A dying player is being eaten, so the zombie stops and plays its eat clip
				// instead of dying.
				PlayEatAnimation();
				return;
			}else{
				ZombieDeathType type;
				if(Game.GetGame().player.IsAttacking()){
					type = ZombieDeathType.ATTACK;
				}else{
					type = ZombieDeathType.BUMP;
					// Without an attack, the player takes a bump and a collision event is raised,
					// and the zombie still dies.
					Game.GetGame().player.Hit(CollisionType.Bump);
					InstanceEvents.PushEvent( InstanceEvents.playerCollisionEvent.Setup(this,CollisionType.Bump) );
				}
				Die(type);
			}
		}//OnTriggerEnter

		void Update() {
			if(m_IsRunning)
			{
				// Running is suspended during pause states and remembered in m_IsRunningInPause.
				if(Game.GetGame().GetState() == Core.States.Pause 
				   || Game.GetGame().GetState() == Core.States.Unpausing 
				   || Game.GetGame().GetState() == Core.States.PauseTutorial)
				{
					m_IsRunningInPause = true;
					m_IsRunning = false;
				}
			}
			
			// Running resumes only when the state returns to Running or RunningTutorial, so a
			// zombie paused mid-run stays still in any other state.
			if(m_IsRunningInPause && (Game.GetGame().GetState() == Core.States.Running
			   || Game.GetGame().GetState() == Core.States.RunningTutorial))
			{
				m_IsRunning = m_IsRunningInPause;
				m_IsRunningInPause = false;
			}
			
			if(m_IsRunning){
				// Any zombie that is not AGRECIVE moves at the reactive speed, 8 units per second.
				float speed = m_ZombieType == ZombieType.AGRECIVE ? SPEED_ZOMBIE_AGRECIVE : SPEED_ZOMBIE_REACTIVE;
				transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - speed * Time.deltaTime);
			}

			InFrontOfPlayer();
		}//Update
		
		#endregion
		
		#region Private Methods
		
		/// <summary>
		/// Kill the specified type of deathType.
		/// </summary>
		/// <param name="deathType">Death type see Item.ZombieDeathType.</param>
		void Die(ZombieDeathType deathType){
			m_IsDead = true;
			
			m_IsRunning = false;
			
			PlayDeathAnimation(deathType);

			// A bump without fury kills the zombie but isn't counted. Only counted kills add to
			// the run's zombie total, pump fury, extend the combo and raise the kill event.
			if(Game.GetGame().player.WithFuryAttack() || deathType != ZombieDeathType.BUMP){
				Game.GetGame().GetRun().zombies++;

				Game.GetGame().player.powerups.PumpFuryAttack();
				Game.GetGame().player.zombieKiller.Combo();
				InstanceEvents.PushEvent( InstanceEvents.zombieKilledEvent.Setup(this,deathType) );
			}
		}//Kill
		
		/// <summary>
		/// Checks if is in front of player.
		/// </summary>
		public void InFrontOfPlayer(){
			// After a zombie has reacted, every check here stops, including starting a run.
			if(!m_IsDead && !m_IsReacted)
			{
				// The distance is absolute, so the scream and reaction checks also fire when the
				// zombie is behind the player.
				float dzToPlayer = Mathf.Abs(Game.GetGame().player.GetZ() - transform.position.z);
				if(!m_IsRunning && Game.GetGame().player.GetTrack() == GetTrack())
				{
					if(m_ZombieType == ZombieType.AGRECIVE && dzToPlayer < DZ_FROM_PLAYER_TO_RUN)
					{
						// A run only starts while the zombie is no more than 5 units behind the
						// player.
						if(transform.position.z > Game.GetGame().player.GetZ() - DZ_FROM_PLAYER_KEEP_RUNNING)
						{
							m_ObjectModel.animation.CrossFade("Zombie Run Cycle " + Random.Range(1,3).ToString());
							m_IsRunning = true;
						}
					}
					
					
					if(m_ZombieType == ZombieType.REACTIVE && dzToPlayer < DZ_FROM_PLAYER_TO_RUN)
					{
						// m_Shots != 0 means a reactive zombie only starts running after it has
						// been shot at least once.
						if(transform.position.z > (Game.GetGame().player.GetZ() - DZ_FROM_PLAYER_KEEP_RUNNING) && m_Shots != 0) {
							
							m_ObjectModel.animation.CrossFade("Zombie Run Cycle " + Random.Range(1,3).ToString());
							m_IsRunning = true;
							
						}
					}				
				}
				
				
				
				//Play grito zumbi
				if(dzToPlayer < DZ_FROM_PLAYER_TO_SCREAM && !m_Scream)
				{
					m_Scream = true;
					Sound.PlayGritoZumbi();
				}
				
				// Within 6 units, the zombie raises the reaction event and plays one of attack
				// clips 1 to 3; Random.Range(1,4) returns an integer from 1 to 3.
				if(dzToPlayer < DZ_FROM_PLAYER_TO_REACT){
					InstanceEvents.PushEvent( InstanceEvents.zombieReactedOnPlayerApproach.Setup(this) );
					m_ObjectModel.animation.CrossFade("Zombie Attack " + Random.Range(1,4).ToString());

					m_IsReacted = true;
				}
			}

		}//InFrontOfPlayer
		
		void PlayEatAnimation(){
			m_IsRunning = false;
			m_ObjectModel.animation.CrossFade("Idle 4");
		}
		
		void PlayIdleAnimation(){
			if(m_ObjectModel.animation != null){
				switch(m_ZombieType){
				case ZombieType.STATIC:
					m_ObjectModel.animation.CrossFade("Idle 2");
					break;
				case ZombieType.REACTIVE:
					m_ObjectModel.animation.CrossFade("Idle 3");
					break;
				case ZombieType.AGRECIVE:
					m_ObjectModel.animation.CrossFade("Idle 4");
					break;
				}
			}
		}
		
		void PlayDeathAnimation(ZombieDeathType deathType){
			if(deathType == ZombieDeathType.SHOT){
				m_ObjectModel.animation.CrossFade("Death Fire weapons " + (Random.Range(1,3)).ToString());
			}else{
				// An attack death spawns three blood effects and a bump spawns one, each at a
				// random shot position.
				int n = deathType == ZombieDeathType.ATTACK ? 3 : 1;
				for(int i = 0; i < n; i++){
					GameObject go = Pool.PickObject("CFXM2_BloodHeavy", m_ShotPosition[Random.Range(0,m_ShotPosition.Length)]);
					go.particleSystem.Play();
				}
				
				// A bump with fury plays melee death 1, a bump without fury plays a fire-weapons
				// death, and an attack plays melee death 2.
				if(deathType == ZombieDeathType.BUMP && Game.GetGame().player.WithFuryAttack()){
					m_ObjectModel.animation.CrossFade("Death Melee 1");
				}else if(deathType == ZombieDeathType.BUMP && !Game.GetGame().player.WithFuryAttack()){
					m_ObjectModel.animation.CrossFade("Death Fire weapons " + (Random.Range(1,3)).ToString());
				}else{
					m_ObjectModel.animation.CrossFade("Death Melee 2");
				}
			}
			
			Effects.Play("CFXM2_BloodPuddle", transform.position+Vector3.up*0.1f);
			Effects.Play("CFXM2_Soul Red", m_ShotPosition[Random.Range(0,m_ShotPosition.Length)].transform.position);			
		}
		
		void PlayTakingShotAnimation(){
			Effects.Play("CFXM2_BloodHeavy", m_ShotPosition[Random.Range(0,m_ShotPosition.Length)]);
			m_ObjectModel.animation.Play("Zombie Taking Shots " + (Random.Range(1,3)).ToString());
			
			// The zombie remembers whether to run again after the shot. That is true if it was
			// already running, or if it is any type but STATIC.
			if(m_IsRunning || m_ZombieType != ZombieType.STATIC){
				m_RunAfterShooted = true;
			}
			m_IsRunning = false;
		}
		
		#endregion

		#region Public Methods
		
		/// <returns><c>true</c>, if the zombie is alive, <c>false</c> otherwise.</returns>
		public bool IsAlive(){
			return !m_IsDead;
		}

		/// <returns><c>true</c>, if reacted was hased, <c>false</c> otherwise.</returns>
		public bool HasReacted(){
			return m_IsReacted;
		}
		
		public bool CanTakeShot(){
			// The distance is signed, so only a zombie 6 to 40 units ahead of the player can be
			// shot.
			float dzAhead = transform.position.z - Game.GetGame().player.transform.position.z;
			return IsAlive() && !m_TakingShot && dzAhead >= DZ_FROM_PLAYER_TO_REACT && dzAhead <= DZ_FROM_PLAYER_TO_TAKE_SHOT;
		}
		
		public void TakeShot(float shotDuration){
			m_TakingShot = true;
			// The shot resolves in StopTakingShot after shotDuration, and CanTakeShot stays false
			// until then.
			Invoke("StopTakingShot",shotDuration);
			m_Shots++;
			PlayTakingShotAnimation();
		}
		
		void StopTakingShot(){
			// The second shot kills the zombie. Before that, the zombie resumes running if that
			// was remembered, and otherwise goes back to its idle clip.
			if(m_Shots >= SHOTS_TO_DIE){
				Die(ZombieDeathType.SHOT);
			}else if(!m_IsRunning){
				if(m_RunAfterShooted){
					m_IsRunning = true;
					m_RunAfterShooted = false;
					m_ObjectModel.animation.CrossFade("Zombie Run Cycle " + Random.Range(1,3).ToString());
				}else{
					PlayIdleAnimation();
				}
			}
			m_TakingShot = false;
		}
		#endregion
		
	}//Zombie
}
