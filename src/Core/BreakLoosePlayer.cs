/*
 * Drives the runner character each frame. Update chooses a step from the game state: it moves by
 * the velocities held in MovingObject, applies gravity and ticks the roll, damage, power-up,
 * attack and forward-run helpers handed in by Init. Gestures turn into an attack, a jump, a roll
 * or a lane change; a lane change sets a sideways speed that CheckIfLaneWasReached clears once the
 * lane's x is reached. FixedUpdate feeds road collisions into damage and a push into the
 * neighbouring lane. A vertical speed of exactly zero marks being on the ground, so jumping,
 * landing and gravity all go through GetVy and SetVy.
 */
using UnityEngine;
using LitJson;
using Subsystems.Roads;

namespace Core
{
	public class BreakLoosePlayer : MovingObject {

		public PowerUpEffects		powerups;
		private Roller 				roller;
		public DamageTaker			damageTaker;
		public ZombieKiller			zombieKiller;
		public ForwardRunner		forwardRunner;

		/// <summary>
		/// m_Track is the target lane, kept within 0 to 2 by TryToSwitchToTrack; m_OldTrack holds
		/// the lane being left and becomes -1 once the target x is reached, so InTrack covers both
		/// lanes during a switch.
		/// </summary>
		private int m_Track;
		private int m_OldTrack;

		/// <summary>
		/// Set when a jump is asked for in mid-air above the current lane's road height;
		/// OnSurfaceLand fires the jump on landing and clears it.
		/// </summary>
		public bool					m_DelayedJump;
        private bool					m_IsSuperJump;
		/// <summary>
		/// Set to 3 seconds by a super jump and counted down in doUpdate; while positive,
		/// OnSurfaceLand ignores landings with upward speed.
		/// </summary>
		private float				m_ImmortalTime;
		/// <summary>
		/// doUpdate adds frame time to m_TimeToComputeTravel and, past one second, reports the
		/// distance from m_OldZ to the current z.
		/// </summary>
		private float 				m_OldZ;
		private float 				m_TimeToComputeTravel;
        /// <summary>
        /// Set by Fall and cleared on landing; while set, GetGravity keeps full gravity even in
        /// jetboot or super jumps.
        /// </summary>
        private bool                m_FallingFromHigh;

		public BreakLoosePlayer(){}
        public void Init(PowerUpEffects powerups, Roller roller, DamageTaker damageTaker, ZombieKiller zombieKiller, ForwardRunner forwardRunner)
		{
			this.powerups 			= powerups;
            this.roller				= roller;
            this.damageTaker		= damageTaker;
			this.zombieKiller 		= zombieKiller;
			this.forwardRunner 		= forwardRunner;

			m_Track = 1;
			m_OldTrack = 1;

			m_DelayedJump = false;
			m_IsSuperJump = false;
			m_ImmortalTime = 0f;
			m_OldZ = 0f;
			m_TimeToComputeTravel = 0;
        }

        /// <summary>
        /// Repeats Init's field reset, then clears the helpers and reapplies config with the stored
        /// helper references, so Init must have run first.
        /// </summary>
        public void Reset()
		{
			m_Track	 = 1;
			m_OldTrack = 1;

			m_DelayedJump = false;
			m_IsSuperJump = false;
			m_ImmortalTime = 0f;
			m_OldZ = 0f;
			m_TimeToComputeTravel = 0;

			powerups.Deactivate();
            damageTaker.Reset();
            zombieKiller.Reset();
            BreakLoosePlayerInitializer.ResetWithConfig(roller, damageTaker, zombieKiller, forwardRunner);
        }

        /// <summary>
        /// Restores what AdjustModelForAccessoryGUI changes: origin position, no rotation, unit
        /// scale and the Player layer.
        /// </summary>
        public void AdjustModelForGameplay()
        {
            SetPosition(Vector3.zero);
            SetRotation(Vector3.zero);
            transform.localScale = Vector3.one;
            
            SetLayerRecursively(gameObject, "Player");
        }
        public void AdjustModelForAccessoryGUI(Vector3 position)
        {
            Vector3 adjustPosition = new Vector3(-0.5f, -0.45f, 0.0f);
            // Screens 768 wide or more shift x to -0.55; every narrower screen ends with -0.5,
            // because the 640 branch repeats the default.
            if (Screen.width >= 768)
            {
                adjustPosition = new Vector3(-0.55f, -0.45f, 0.0f);
            }
            else if (Screen.width >= 640)
            {
                adjustPosition = new Vector3(-0.5f, -0.45f, 0.0f);
            }
            SetPosition(adjustPosition);
            SetRotation(new Vector3(0.0f, 15.0f, 0.0f));
            transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

            SetLayerRecursively(gameObject, "GUI");
        }

		public void OnRunBegin()
		{
			forwardRunner.StartRunning();
		}
		
		public void ResumeRun()
		{
			forwardRunner.ResumeRunning();
		}

		// Update is called once per frame
		private void Update () {

			float deltaTime = Time.deltaTime;

			// Running, RunningInBase and RunningTutorial take the full step; Dying only moves,
			// applies gravity and ticks damage; any other state does not move.
			if ( game.GetState() == States.Running ) {

				doUpdate( deltaTime );

			} else if ( game.GetState() == States.Dying  ) {

				UpdateWhileDying(deltaTime);

			} else if ( game.GetState() == States.RunningInBase ) {
				
				doUpdate( deltaTime );

			} else if ( game.GetState() == States.RunningTutorial ) {
				
				doUpdate( deltaTime );

			}

			// Runs in every state, after Move, so an overshoot past the lane x in this frame is
			// pulled back in the same frame.
			CheckIfLaneWasReached();

		}

		private void FixedUpdate() {
			// Collisions are checked only while alive.
			if ( !IsDying() && !IsDead() ) {
				TrackCollide(Road.CheckCollision());
			}
		}

		private void doUpdate( float deltaTime ) {
			// Movement uses the velocity from the previous frame; the gravity applied next in
			// UpdateVy shows up in the following frame's Move.
			Move(deltaTime);
			UpdateVy(deltaTime);
			roller.Update(deltaTime);
			damageTaker.Update(deltaTime);
			powerups.DoUpdate( deltaTime );
			zombieKiller.Update(deltaTime);
			forwardRunner.Update(deltaTime);

			m_TimeToComputeTravel += deltaTime;
			// The timer resets to 0 instead of subtracting a second, so any excess is dropped:
			// frames of 0.4 s reach 0.4, 0.8, 1.2, fire at 1.2 and lose the 0.2.
			if ( m_TimeToComputeTravel > 1.0f ) {
				InstanceEvents.PushEvent( InstanceEvents.distanceTravelledEvent.Setup(m_OldZ, GetZ()) );
				m_OldZ = GetZ();
				m_TimeToComputeTravel = 0.0f;
			}

			// Immortal time counts down only while the super-jump flag is set.
			if ( IsSuperJumping() ) {
				m_ImmortalTime -= deltaTime;
			}
		}

		public void UpdateWhileDying(float deltaTime) {
			Move(deltaTime);
			UpdateVy(deltaTime);
			damageTaker.Update(deltaTime);
		}

		/// <summary>
		/// Forward running and any roll stop; the Dying branch of Update still moves the character
		/// by its remaining velocity.
		/// </summary>
		public void OnDying() {
			forwardRunner.StopRunning();
			roller.CancelRoll();
		}

		public void HandleGesture(GestureType gesture) {

			switch (gesture) {
			case GestureType.Tap:
				zombieKiller.TryToAttackOrShoot();
				break;

			case GestureType.SwipeUp:
				Jump();
				break;

			case GestureType.SwipeDown:
				roller.TryToRoll();
				break;

			case GestureType.SwipeLeft:
				TryToSwitchToTrack(-1);
				break;

			case GestureType.SwipeRight:
				TryToSwitchToTrack(1);
				break;
			}
		}

		private void TryToSwitchToTrack( int next ) {
			// In the tutorial only the swipe direction that the current tutorial action asks for
			// is accepted.
			if ( Tutorial.IsActive() ) {
				// Limit to one direction only for tutorial.
				if ( (next==-1 && Tutorial.GetTutorialAction() != TutorialAction.SwipeLeft) ||
				    (next==1 && Tutorial.GetTutorialAction() != TutorialAction.SwipeRight) ) {
					return;
				}
			}
			int newTrack = m_Track + next;
			// Lanes run from 0 to 2, so moving left from lane 0 gives -1 and is ignored.
			if ( newTrack < 0 || newTrack > 2 ) {
				return;
			}
			m_OldTrack = m_Track;
			m_Track = newTrack;
			// The old lane being greater means a move to the left, so the speed is -17; otherwise
			// it is +17.
			SetVx( 17.0f * (m_OldTrack > m_Track ? -1 : 1) );
		}

		public void CheckIfLaneWasReached() {
			float vx = GetVx();
			if ( vx == 0 ) {
				return;
			}
			// Maps lanes 0, 1, 2 to x = -2.5, 0, 2.5. Moving right from lane 0 to lane 1 at 17,
			// the first frame with x >= 0 snaps x to 0, stops and sets m_OldTrack to -1.
			float trackX = 2.5f * m_Track - 2.5f;
			if ( vx < 0) {
				if ( GetX() <= trackX ) {
					SetX(trackX);
					SetVx(0);
					m_OldTrack = -1;
				}
			} else {
				if ( GetX() >= trackX ) {
					SetX(trackX);
					SetVx(0);
					m_OldTrack = -1;
				}
			}
		}

		public int GetTrack() {
			return m_Track;
		}

		/// <summary>
		/// A hit from the left pushes the player one lane right and one from the right pushes left,
		/// through TryToSwitchToTrack, so the lane limits and the tutorial direction rule still
		/// apply; other collisions other than None only damage.
		/// </summary>
		public void TrackCollide( CollisionType collisionType) {
            if ( collisionType == CollisionType.Left ) {
                damageTaker.Hit(collisionType);
                TryToSwitchToTrack(+1);
            } else if( collisionType == CollisionType.Right ) {
                damageTaker.Hit(collisionType);
                TryToSwitchToTrack(-1);
            }
            else if( collisionType != CollisionType.None ) {
                damageTaker.Hit(collisionType);
            }
        }

        public bool InTrack( int track ) {
            return	m_Track==track || m_OldTrack==track;
        }

        /// <summary>
        /// A small downward speed makes IsOnGround false, so UpdateVy starts applying gravity on
        /// the next frame.
        /// </summary>
        public void Fall()
        {
			m_FallingFromHigh = true;
			SetVy( -0.1f );
        }
        
        private void UpdateVy( float deltaTime ) {

			if ( !IsOnGround() ) {

				float vy = GetVy() + GetGravity()*deltaTime;
				SetVy(vy);

				float y = Road.GetYFromX(GetX());

				// The player lands only inside a 0.4 band below the road surface. With the road at
				// 1.0, y = 0.8 lands at 1.0, while y = 0.5 keeps falling until y drops below 0 and
				// then lands at 0.
				if( GetY() < y && GetY() > y - 0.4f ) {
					OnSurfaceLand(y);

				} else if ( GetY() < 0.0f ) { // Fall down to bellow ground.

					OnSurfaceLand(0);
				}

			}

        }

        public void Jump( bool super = false ) {

			// Immortality is granted even when the super jump itself is refused.
			if ( super ) {
				m_ImmortalTime = 3.0f;
			}

			if ( IsOnGround() || super ) {
				m_IsSuperJump = super;
                
				// Launch speed is 12 times the boost: a super jump gives 16.8, an active skyrunner
				// gives 15, otherwise 12. A super jump launches even in mid-air.
				float jumpBoost =	super ? 1.4f :
									powerups.WithSkyrunner()? 1.25f : 1.0f;

				float vy = 12.0f * jumpBoost;
				SetVy(vy);
                roller.CancelRoll();

				InstanceEvents.PushEvent( InstanceEvents.playerJumpEvent.Setup( this ) );

			} else if ( GetY() > Road.GetY(GetTrack()) ) {
				m_DelayedJump = true;
			}

        }

        public void OnSurfaceLand( float height ) {

			// While immortal time remains and vy is still upward, the landing is ignored and the
			// jump continues.
			if ( m_ImmortalTime > 0 && GetVy() > 0.0f ) {
				return;
			}
			m_IsSuperJump = false;
			
			// The pre-landing speed is kept for the landing event, because SetVy(0) below clears
			// it.
			float lastVy = GetVy();
			
			SetY(height);
			SetVy(0);
			
			// The delayed jump fires after vy is zeroed, so IsOnGround is true and Jump accepts
			// it.
			if ( m_DelayedJump ) {
				Jump();
				m_DelayedJump = false;
			}

            m_FallingFromHigh = false;
            InstanceEvents.PushEvent( InstanceEvents.playerOnSurfaceLandEvent.Setup(this, lastVy) );
		}

        float GetGravity()
        {
			// Near the apex of a jetboot or super jump (|vy| < 2) gravity drops from -38 to -3.04,
			// which gives hang time. For example, vy = 1.5 with the skyrunner active gives -3.04.
			float gravity = -38.0f;
            if (!m_FallingFromHigh)
            {
				if (	IsJumpingWithJetboots() ||
						IsSuperJumping()) {
					
					if ( Mathf.Abs(GetVy()) < 2.0f ) {
						gravity = -3.04f;
					}
				}
            }
			return gravity;
        }

        /// <summary>
        /// Any nonzero vy, even the -0.1 set by Fall, counts as airborne.
        /// </summary>
        public bool IsOnGround() {
			return GetVy() == 0.0f;
        }

		public bool IsJumping() {
			return GetVy() != 0.0f;
		}

		public bool IsJumpingWithJetboots() {
			return IsJumping() && powerups.skyrunner.IsActive();
		}

		public bool IsSuperJumping() {
			return m_IsSuperJump;
		}

		public void Hit( CollisionType collision ) {
			damageTaker.Hit(collision);
		}

		public BoxCollider GetBoxCollider() {
			return transform.GetComponent<BoxCollider>();
        }
		
		/// <summary>
		/// Standing still vertically above y 0 means standing on a raised surface.
		/// </summary>
		public bool IsOverObstacle() {
			return IsOnGround() && GetY() > 0.0f;
		}

		public bool IsMovingLeft() {
			return GetVx() < 0;
		}

		public bool IsMovingRight() {
			return GetVx() > 0;
		}

		public bool IsMovingToLeftVoid() {
			return false;
		}
		
		public bool IsMovingToRightVoid() {
			return false;
		}

		public bool IsFalling() {
			return GetVy() < 0;
		}

		public bool IsRolling() {
			return roller.IsRolling();
		}

		public bool IsAttacking() {
			return zombieKiller.IsAttacking();
		}

		public bool IsRageBashing() {
			return zombieKiller.IsRageBashing();
		}

		public bool IsShooting() {
			return zombieKiller.IsShooting();
		}

		public bool IsInjured() {
			return damageTaker.IsInjured();
		}

		public float GetInjuryPercentage() {
			return damageTaker.GetInjuryPercentage();
		}

		public bool IsDying() {
			return damageTaker.IsDying();
		}

		public bool IsDead() {
			return damageTaker.IsDead();
		}

		public CollisionType GetLastCollision() {
			return damageTaker.GetLastCollision();
		}

		public PowerUpEffects GetPowerups() {
			return powerups;
		}

		public void PickPowerup( PowerUpType powerup ) {
			powerups.PickPowerup( powerup );
		}

		public bool WithFuryAttack() {
			return powerups.WithFuryAttack();
		}

		public bool WithMagnetic() {
			return powerups.WithMagnetic();
		}
		
		public bool WithSkyrunner() {
			return powerups.WithSkyrunner();
		}

		public bool WithPistols() {
			return powerups.WithPistols();
		}

		public bool IsCancelledFuryAttack() {
			return powerups.IsCancelledFuryAttack();
		}

		public override float GetZ() {
			// The same offset z goes into the distance events and into StepTutorial's drop test.
			return base.GetZ() + 0.5f; // Center on model.
		}

		override public void SetVy(float vy) {
			base.SetVy(vy);
            // Any upward speed hides the shadow; nothing in this class shows it again.
            if(vy > 0)
            {
                game.playerAnimator.shadow.SetActive(false);
            }
		}
	}
}
