/*
 * Plays the player model's clips and effects. PlayAnimationBasedOnPriority walks
 * animationsByPriority from the top, and the first entry whose condition holds becomes the current
 * animation unless it is already playing. ConfigAnimations writes each entry's speed into the
 * model's animation states, including every numbered variant. PauseAnimation zeroes the current
 * clip's speed, and ResumeAnimation restores all speeds. The On methods start particle effects and
 * ask PlayerGadgets to refresh clothes and power-up props, so Init must run before them.
 */
using System.Collections.Generic;
using UnityEngine;
using Core;
using Subsystems;
using Subsystems.Roads;

public class PlayerAnimator : BaseBehaviour
{
	private BreakLoosePlayer player;
	private PlayerGadgets gadgets;
	private BreakLooseAnimation currentAnimation;

	public GameObject playerModel;

	public GameObject particleOwner;
	private GameObject pickPowerUpFx;
	public ParticleSystem lShot;
	public ParticleSystem rShot;
	public ParticleSystem furyAttack;
	public ParticleSystem auraFuryAttack;
	public ParticleSystem tapAttack1;
	public ParticleSystem tapAttack2;
	public ParticleSystem shotZombie;
	public ParticleSystem jumpJet;
	public ParticleSystem getCoins;
	public GameObject shadow;

	/// <summary>
	/// Order is priority: earlier entries win. RunAnimation, whose condition is always true,
	/// therefore has to stay last as the fallback.
	/// </summary>
	private List<BreakLooseAnimation> animationsByPriority = new List<BreakLooseAnimation>
	{
		new DeathAnimation(),
		new DeathLSideAnimation(),
		new DeathRSideAnimation(),
		new DeathZombieAnimation(),
		new RollAnimation(),
		new GoingUpWithBootsAnimation(),
		new GoingDownWithBootsAnimation(),
		new JumpAnimation(),
		new MovingRightAnimation(),
		new MovingRightVoidAnimation(),
		new MovingLeftAnimation(),
		new MovingLeftVoidAnimation(),
		new ShootingAnimation(),
		new AttackAnimation(),
		new FallAnimation(),
		new RageBashAnimation(),
		new FuryAttackAnimation(),
		new InjuredAnimation(),
		new PistolsAnimation(),
		new BootsAnimation(),
		new RunAnimation()
	};

	public void Init(BreakLoosePlayer player, PlayerGadgets gadgets)
	{
		this.player = player;
		this.gadgets = gadgets;

		// The pickup effect is taken from the pool once, here. OnPowerupPick only activates it.
		pickPowerUpFx = Pool.PickObject("CFXM2_PickupStar", particleOwner);

		Reset();
	}

	private void ConfigAnimations(bool onlyRelatives = false)
	{
		// Uses this component's own animation, not playerModel's, the same one
		// PlayOpeningCutsceneAnimation plays.
		animation["Player Cutscene"].speed = 0.5f;

		foreach (BreakLooseAnimation animation in animationsByPriority)
		{
			// onlyRelatives limits the pass to entries whose speed comes from GetRelativeSpeed.
			// This reduced pass runs before each clip switch.
			if (onlyRelatives && !animation.IsRelative)
			{
				continue;
			}

			// A missing state makes the Animation indexer return null, so setting its speed
			// throws. The catch then falls back to the unnumbered name.
			try
			{
				if (animation.GetCount() > 0)
				{
					for (int j = 1; j <= animation.GetCount(); j++)
					{
						playerModel.animation[animation.GetName() + " " + j.ToString()].speed = animation.GetSpeed();
					}
				}
				else
				{
					playerModel.animation[animation.GetName()].speed = animation.GetSpeed();
				}
			}
			catch
			{
				playerModel.animation[animation.GetName()].speed = animation.GetSpeed();
			}
		}
	}

	public void Reset()
	{
		// Returns to the menu idle and clears the current entry, so the next priority pass always
		// starts a clip.
		PlayIdleAnimation();
		shadow.SetActive(true);
		currentAnimation = null;
		ConfigAnimations();
	}

	private void PlayIdleAnimation()
	{
		playerModel.animation.Play("Main Menu Idle 1");
	}

	public void PauseTutorialAnimation()
	{
		playerModel.animation.Stop();
	}

	public void PauseAnimation()
	{
		if (currentAnimation == null)
		{
			return;
		}

		// A speed of zero freezes the clip in place. ResumeAnimation undoes this through
		// ConfigAnimations, which also rewrites every other entry's speed.
		if (currentAnimation.GetCount() > 0)
		{
			for (int i = 1; i <= currentAnimation.GetCount(); i++)
			{
				playerModel.animation[currentAnimation.GetName() + " " + i].speed = 0;
			}
		}
		else
		{
			playerModel.animation[currentAnimation.GetName()].speed = 0;
		}
	}

	public void PlayOpeningCutsceneAnimation()
	{
		animation.Play("Player Cutscene");
		CrossFadeAnimation("Opening Cutscene");
	}

	public void BeginInGameAnimation()
	{
		PlayAnimationBasedOnPriority();
	}

	public void CrossFadeAnimation(string name)
	{
		playerModel.animation.CrossFade(name);
	}

	public void ResumeAnimation()
	{
		ConfigAnimations();
	}

	public void PlayAnimationBasedOnPriority()
	{
		for (int i = 0; i < animationsByPriority.Count; i++)
		{
			if (animationsByPriority[i].SatisfiesCondition(player))
			{
				string candidateName = animationsByPriority[i] == null ? "null1" : animationsByPriority[i].GetName();
				string currentName = currentAnimation == null ? "null2" : currentAnimation.GetName();

				// A candidate with the current clip name is not restarted while the model is
				// playing, so calling this every frame leaves a running clip alone. When playback
				// has ended, the same clip is started again.
				if (candidateName != currentName || !playerModel.animation.isPlaying)
				{
					ConfigAnimations(true);

					if (currentAnimation != null)
					{
						currentAnimation.DoStop(playerModel.animation);
					}

					currentAnimation = animationsByPriority[i];
					animationsByPriority[i].DoPlay(playerModel.animation);
				}
				break;
			}
		}
	}

	public void OnAttack()
	{
		tapAttack1.playbackSpeed = 1;
		tapAttack1.Play();
		tapAttack2.Play();
	}

	public void OnShootingBegin()
	{	
		if (player.IsShooting())
		{
			shotZombie.Play();
			// Integer Range excludes 3, so each shot flashes the left or the right muzzle with
			// even odds.
			int muzzle = Random.Range(1, 3);
			if (muzzle == 1)
			{
				lShot.Play();
			}
			else
			{
				rShot.Play();
			}
		}
	}

	public void OnFuryAttackBegin()
	{
		furyAttack.Play();
		auraFuryAttack.Play();
		gadgets.UpdateClothes();
	}

	public void OnFuryAttackEnd()
	{
		auraFuryAttack.Stop();
		gadgets.UpdateClothes();
	}

	public void OnSurfaceLandWithHighImpactAndFury(Vector3 position)
	{
		Effects.Play("CFXM2_GroundRockHit", position);
	}

	public void OnPowerupPick(PowerUpType type)
	{
		pickPowerUpFx.SetActive(true);
		gadgets.UpdateEquivalentPowerup(type);
	}

	public void OnPowerupDeactivated(PowerUpType type)
	{
		gadgets.UpdateEquivalentPowerup(type);
	}

	public void OnCoinPick()
	{
		getCoins.Play();
	}

	public void OnJetBootsAscend()
	{
		jumpJet.Play();
	}
}
