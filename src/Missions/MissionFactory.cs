/*
 * Holds the fixed catalogue of 143 mission definitions as one static list, built the first time
 * the class is used, and exposes it through two static methods. One method hands out the list
 * itself and the other checks whether a mission's ID appears in it. Each entry is a mission object
 * built from a single target number (combo missions also take a title). An object initializer then
 * sets its ID, stamp count, rank index band and skip cost. GetDefaultMissions returns the shared
 * instance rather than a copy, so a caller that adds to or removes from it changes what every
 * later caller gets, including the ID check.
 */
using System.Collections.Generic;

namespace Missions
{
    /// <summary>
    /// Within each group of a single-number mission class, the target passed to the constructor
    /// rises down the list. Examples are MissionReachScore going from 1500 to 5000000 and
    /// MissionCollectCoins going from 300 to 30000. A new entry of an existing class should be
    /// placed by its target to keep that order readable.
    /// </summary>
    public class MissionFactory
    {
        /// <summary>
        /// Built once per AppDomain and shared by every caller. Save and load match missions by ID
        /// alone, so changing an ID on an existing entry detaches players' saved progress from it.
        /// IDs do not follow list order; the 120 to 143 range is interleaved with the lower
        /// numbers. Entries whose "OnRun" type name suggests a per-run goal sit beside cumulative
        /// variants of the same action, and the two are distinguished only by their class.
        /// </summary>
        private static List<IMission> defaultMissions = new List<IMission>()
        {
            new MissionReachScore(1500) {
                // Every entry sets the same five properties. Across the list each ID from 1 to 143
                // appears exactly once, and Stamps is always 1, 2 or 3. MinimumRankIndex never
                // exceeds MaximumRankIndex, and both stay within 0 to 14; this first entry uses
                // the band 0 to 0, where the two are equal. A new entry needs an unused ID.
                // HasMissionID and MissionQueue.Load match only on ID, so two entries sharing one
                // would both be skipped from the queue once either is current or accomplished.
                ID = 1,
                Stamps = 1,
                MinimumRankIndex = 0,
                MaximumRankIndex = 0,
                SkipCost = 250
            },
            new MissionReachScore(5000) {
                ID = 2,
                Stamps = 1,
                MinimumRankIndex = 0,
                MaximumRankIndex = 1,
                SkipCost = 500
            },
            new MissionReachScore(10000) {
                ID = 3,
                Stamps = 1,
                MinimumRankIndex = 1,
                MaximumRankIndex = 2,
                SkipCost = 900
            },		
            new MissionReachScore(20000) {
                ID = 4,
                Stamps = 1,
                MinimumRankIndex = 2,
                MaximumRankIndex = 3,
                SkipCost = 1500
            },		
            new MissionReachScore(50000) {
                ID = 5,
                Stamps = 1,
                MinimumRankIndex = 3,
                MaximumRankIndex = 4,
                SkipCost = 2000
            },		
            new MissionReachScore(75000) {
                ID = 6,
                Stamps = 2,
                MinimumRankIndex = 4,
                MaximumRankIndex = 5,
                SkipCost = 3000
            },		
            new MissionReachScore(100000) {
		        ID =7,
                Stamps = 2,
                MinimumRankIndex = 5,
                MaximumRankIndex = 6,
                SkipCost = 3500
            },		
            new MissionReachScore(250000) {
                ID = 8,
                Stamps = 2,
                MinimumRankIndex = 6,
                MaximumRankIndex = 7,
                SkipCost = 4000
            },		
            new MissionReachScore(500000) {
                ID = 9,
                Stamps = 2,
                MinimumRankIndex = 7,
                MaximumRankIndex = 8,
                SkipCost = 4500
            },		
            new MissionReachScore(750000) {
                ID = 10,
                Stamps = 2,
                MinimumRankIndex = 8,
                MaximumRankIndex = 9,
                SkipCost = 5000
            },		
            new MissionReachScore(1000000) {
                ID = 11,
                Stamps = 2,
                MinimumRankIndex = 9,
                MaximumRankIndex = 10,
                SkipCost = 6000
            },		
            new MissionReachScore(2000000) {
                ID = 12,
                Stamps = 2,
                MinimumRankIndex = 10,
                MaximumRankIndex = 11,
                SkipCost = 7000
            },		
            new MissionReachScore(3000000) {
                ID = 13,
                Stamps = 2,
                MinimumRankIndex = 10,
                MaximumRankIndex = 12,
                SkipCost = 8000
            },		
            new MissionReachScore(4000000) {
                ID = 14,
                Stamps = 2,
                MinimumRankIndex = 12,
                MaximumRankIndex = 14,
                SkipCost = 9000
            },		
            new MissionReachScore(5000000) {
                ID = 15,
                Stamps = 2,
                MinimumRankIndex = 13,
                MaximumRankIndex = 14,
                SkipCost = 10000
            },
		
			
		    new MissionReachScoreOnRun(300) {
                ID = 120,
                Stamps = 1,
                MinimumRankIndex = 0,
                MaximumRankIndex = 0,
                SkipCost = 150},
		    new MissionReachScoreOnRun(1500) {
                ID = 121,
                Stamps = 1,
                MinimumRankIndex = 0,
                MaximumRankIndex = 1,
                SkipCost = 250
            },
		    new MissionReachScoreOnRun(5000) {
                ID = 122,
                Stamps = 1,
                MinimumRankIndex = 1,
                MaximumRankIndex = 2,
                SkipCost = 300
            },
		    new MissionReachScoreOnRun(10000) {
                ID = 123,
                Stamps = 1,
                MinimumRankIndex = 2,
                MaximumRankIndex = 3,
                SkipCost = 500
            },
		    new MissionReachScoreOnRun(15000) {
                ID = 124,
                Stamps = 1,
                MinimumRankIndex = 3,
                MaximumRankIndex = 4,
                SkipCost = 900
            },
		    new MissionReachScoreOnRun(20000) {
                ID = 125,
                Stamps = 1,
                MinimumRankIndex = 4,
                MaximumRankIndex = 5,
                SkipCost = 1200
            },
		    new MissionReachScoreOnRun(30000) {
                ID = 126,
                Stamps = 1,
                MinimumRankIndex = 5,
                MaximumRankIndex = 6,
                SkipCost = 1500
            },
		    new MissionReachScoreOnRun(50000) {
                ID = 127,
                Stamps = 1,
                MinimumRankIndex = 6,
                MaximumRankIndex = 7,
                SkipCost = 1800
            },
		    new MissionReachScoreOnRun(75000) {
                ID = 128,
                Stamps = 1,
                MinimumRankIndex = 7,
                MaximumRankIndex = 8,
                SkipCost = 2100
            },
		    new MissionReachScoreOnRun(100000) {
                ID = 129,
                Stamps = 1,
                MinimumRankIndex = 8,
                MaximumRankIndex = 9,
                SkipCost = 2400
            },
		    new MissionReachScoreOnRun(120000) {
                ID = 130,
                Stamps = 1,
                MinimumRankIndex = 9,
                MaximumRankIndex = 10,
                SkipCost = 2700
            },
		    new MissionReachScoreOnRun(150000) {
                ID = 131,
                Stamps = 1,
                MinimumRankIndex = 10,
                MaximumRankIndex = 11,
                SkipCost = 3000
            },
		    new MissionReachScoreOnRun(200000) {
                ID = 132,
                Stamps = 1,
                MinimumRankIndex = 10,
                MaximumRankIndex = 12,
                SkipCost = 3500
            },
		    new MissionReachScoreOnRun(250000) {
                ID = 133,
                Stamps = 1,
                MinimumRankIndex = 12,
                MaximumRankIndex = 14,
                SkipCost = 4000
            },
		    new MissionReachScoreOnRun(300000) {
                ID = 134,
                Stamps = 1,
                MinimumRankIndex = 13,
                MaximumRankIndex = 14,
                SkipCost = 5000
            },
		
		
            new MissionCombosOnRun(3, ZombieKillerTitle.DoubleKill) {
                ID = 16,
                Stamps = 1,
                MinimumRankIndex = 0,
                MaximumRankIndex = 1,
                SkipCost = 250
            },		
            new MissionCombosOnRun(10, ZombieKillerTitle.DoubleKill) {
                ID = 17,
                Stamps =1,
                MinimumRankIndex = 1,
                MaximumRankIndex = 2,
                SkipCost = 500
            },		
            new MissionCombosOnRun(30, ZombieKillerTitle.DoubleKill) {
                ID = 18,
                Stamps = 2,
                MinimumRankIndex = 3,
                MaximumRankIndex = 7,
                SkipCost = 1800
            },		
            new MissionCombosOnRun(10, ZombieKillerTitle.TripleKill) {
                ID = 19,
                Stamps = 1,
                MinimumRankIndex = 2,
                MaximumRankIndex = 5,
                SkipCost = 900
            },		
            new MissionCombosOnRun(30, ZombieKillerTitle.TripleKill) {
                ID = 20,
                Stamps =2,
                MinimumRankIndex = 7,
                MaximumRankIndex = 10,
                SkipCost = 3500
            },		
            new MissionCombosOnRun(10, ZombieKillerTitle.MultiKill) {
                ID = 21,
                Stamps = 1,
                MinimumRankIndex = 5,
                MaximumRankIndex = 8,
                SkipCost = 2500
            },		
            new MissionCombosOnRun(10, ZombieKillerTitle.UltraKill) {
                ID = 22,
                Stamps = 1,
                MinimumRankIndex = 8,
                MaximumRankIndex = 10,
                SkipCost = 3500
            },		
            new MissionCombosOnRun(10, ZombieKillerTitle.Fantastic) {
                ID = 23,
                Stamps = 1,
                MinimumRankIndex = 10,
                MaximumRankIndex = 12,
                SkipCost = 4000
            },		
            new MissionCombosOnRun(10, ZombieKillerTitle.Unbelievable) {
                ID = 24,
                Stamps = 1,
                MinimumRankIndex = 12,
                MaximumRankIndex = 13,
                SkipCost = 4000
            },		
            new MissionCombosOnRun(30, ZombieKillerTitle.Unbelievable) {
                ID = 25,
                Stamps = 2,
                MinimumRankIndex = 9,
                MaximumRankIndex = 14,
                SkipCost = 6000
            },		
            new MissionCombosOnRun(10, ZombieKillerTitle.Legend) {
                ID = 26,
                Stamps = 1,
                MinimumRankIndex = 9,
                MaximumRankIndex = 11,
                SkipCost = 4000
            },		
            new MissionCombosOnRun(20, ZombieKillerTitle.Legend) {
                ID = 27,
                Stamps = 3,
                MinimumRankIndex = 12,
                MaximumRankIndex = 14,
                SkipCost = 15000
            },		
            new MissionCombos(100, ZombieKillerTitle.Fantastic) {
                ID = 28,
                Stamps = 3,
                MinimumRankIndex = 6,
                MaximumRankIndex = 9,
                SkipCost = 8000
            },		
            new MissionCombos(100, ZombieKillerTitle.Unbelievable) {
                ID = 29,
                Stamps =3,
                MinimumRankIndex = 8,
                MaximumRankIndex = 11,
                SkipCost = 10000
            },		
            new MissionCombos(100, ZombieKillerTitle.Legend) {
                ID = 30,
                Stamps = 3,
                MinimumRankIndex = 12,
                MaximumRankIndex = 14,
                SkipCost = 15000
            },		
            new MissionKillZombiesWithAttack(5) {
                ID = 31,
                Stamps = 1,
                MinimumRankIndex = 0,
                MaximumRankIndex = 1,
                SkipCost = 250
            },		
            new MissionKillZombiesWithAttack(30) {
                ID = 32,
                Stamps = 2,
                MinimumRankIndex = 0,
                MaximumRankIndex = 3,
                SkipCost = 800
            },		
            new MissionKillZombiesWithAttackOnRun(20) {
                ID = 33,
                Stamps = 1,
                MinimumRankIndex = 4,
                MaximumRankIndex = 9,
                SkipCost = 1800
            },		
            new MissionKillZombiesWithAttackOnRun(50) {
                ID = 34,
                Stamps = 1,
                MinimumRankIndex = 10,
                MaximumRankIndex = 14,
                SkipCost = 4500
            },		
            new MissionKillZombiesWithShot(5) {
                ID = 35,
                Stamps = 1,
                MinimumRankIndex = 0,
                MaximumRankIndex = 0,
                SkipCost = 250
            },		
            new MissionKillZombiesWithShot(30) {
                ID = 36,
                Stamps = 1,
                MinimumRankIndex = 3,
                MaximumRankIndex = 4,
                SkipCost = 1200
            },	
            new MissionKillZombiesWithShot(60) {
                ID = 142,
                Stamps = 2,
                MinimumRankIndex = 7,
                MaximumRankIndex = 8,
                SkipCost = 3500
            },	
            new MissionKillZombiesWithShot(200) {
                ID = 143,
                Stamps = 2,
                MinimumRankIndex = 11,
                MaximumRankIndex = 12,
                SkipCost = 5000
            },			
            new MissionKillZombiesWithShotOnRun(5) {
                ID = 37,
                Stamps = 1,
                MinimumRankIndex = 1,
                MaximumRankIndex = 2,
                SkipCost = 450
            },		
            new MissionKillZombiesWithShotOnRun(15) {
                ID = 38,
                Stamps = 1,
                MinimumRankIndex = 5,
                MaximumRankIndex = 6,
                SkipCost = 2500
            },		
			new MissionKillZombiesWithShotOnRun(25) {
                ID = 135,
                Stamps = 1,
                MinimumRankIndex = 9,
                MaximumRankIndex = 10,
                SkipCost = 3500
            },
		
            new MissionKillZombiesWithShotOnRun(50) {
                ID = 136,
                Stamps = 2,
                MinimumRankIndex = 13,
                MaximumRankIndex = 14,
                SkipCost = 7500
            },		
            new MissionKillZombiesWithJetboots(10) {
                ID = 39,
                Stamps = 2,
                MinimumRankIndex = 3,
                MaximumRankIndex = 7,
                SkipCost = 2000
            },		
            new MissionKillZombiesWithJetboots(20) {
                ID = 40,
                Stamps = 1,
                MinimumRankIndex = 8,
                MaximumRankIndex = 10,
                SkipCost = 3000
            },		
            new MissionKillZombiesWithJetbootsOnRun(10) {
                ID = 41,
                Stamps = 2,
                MinimumRankIndex = 6,
                MaximumRankIndex = 9,
                SkipCost = 4500
            },		
            new MissionKillZombiesWithJetbootsOnRun(15) {
                ID = 42,
                Stamps = 2,
                MinimumRankIndex = 10,
                MaximumRankIndex = 14,
                SkipCost = 6500
            },		
            new MissionKillZombiesWithRageBash(10) {
                ID = 43,
                Stamps = 1,
                MinimumRankIndex = 0,
                MaximumRankIndex = 1,
                SkipCost = 450
            },		
            new MissionKillZombiesWithRageBash(25) {
                ID = 44,
                Stamps = 1,
                MinimumRankIndex = 2,
                MaximumRankIndex = 4,
                SkipCost = 1200
            },		
            new MissionKillZombiesWithRageBash(50) {
                ID = 45,
                Stamps = 1,
                MinimumRankIndex = 5,
                MaximumRankIndex = 6,
                SkipCost = 2500
            },		
            new MissionKillZombiesWithRageBash(100) {
                ID = 46,
                Stamps = 1,
                MinimumRankIndex = 7,
                MaximumRankIndex = 9,
                SkipCost = 3500
            },		
            new MissionKillZombiesWithRageBash(300) {
                ID = 47,
                Stamps = 1,
                MinimumRankIndex = 10,
                MaximumRankIndex = 14,
                SkipCost = 4500
            },		
            new MissionKillZombiesWithRageBashOnRun(10) {
                ID = 48,
                Stamps = 1,
                MinimumRankIndex = 1,
                MaximumRankIndex = 2,
                SkipCost = 550
            },		
            new MissionKillZombiesWithRageBashOnRun(30) {
                ID = 49,
                Stamps = 1,
                MinimumRankIndex = 4,
                MaximumRankIndex = 6,
                SkipCost = 2000
            },		
            new MissionKillZombiesWithRageBashOnRun(50) {
                ID = 50,
                Stamps = 1,
                MinimumRankIndex = 8,
                MaximumRankIndex = 14,
                SkipCost = 3500
            },		
            new MissionNearMissZombies(21) {
                ID = 51,
                Stamps = 2,
                MinimumRankIndex = 3,
                MaximumRankIndex = 7,
                SkipCost = 3000
            },		
            new MissionNearMissZombiesOnRun(5) {
                ID = 52,
                Stamps = 1,
                MinimumRankIndex = 1,
                MaximumRankIndex = 5,
                SkipCost = 1200
            },		
            new MissionNearMissZombiesOnRun(24) {
                ID = 53,
                Stamps = 3,
                MinimumRankIndex = 8,
                MaximumRankIndex = 14,
                SkipCost = 6000
            },		
            new MissionActivateRageAttackKillingZombies(2) {
                ID = 54,
                Stamps = 1,
                MinimumRankIndex = 1,
                MaximumRankIndex = 2,
                SkipCost = 550
            },	
            new MissionActivateRageAttackKillingZombies(5) {
                ID = 137,
                Stamps = 1,
                MinimumRankIndex = 3,
                MaximumRankIndex = 4,
                SkipCost = 1500
            },	
            new MissionActivateRageAttackKillingZombies(10) {
                ID = 138,
                Stamps = 1,
                MinimumRankIndex = 6,
                MaximumRankIndex = 8,
                SkipCost = 3500
            },	
            new MissionActivateRageAttackKillingZombies(15) {
                ID = 55,
                Stamps = 1,
                MinimumRankIndex = 10,
                MaximumRankIndex = 12,
                SkipCost = 4500
            },		
            new MissionActivateRageAttackKillingZombies(30) {
                ID = 56,
                Stamps = 2,
                MinimumRankIndex = 13,
                MaximumRankIndex = 14,
                SkipCost = 6000
            },		
            new MissionActivateRageAttackKillingZombiesOnRun(1) {
                ID = 57,
                Stamps = 1,
                MinimumRankIndex = 0,
                MaximumRankIndex = 1,
                SkipCost = 350
            },		
			new MissionActivateRageAttackKillingZombiesOnRun(3) {
                ID = 139,
                Stamps = 1,
                MinimumRankIndex = 4,
                MaximumRankIndex = 5,
                SkipCost = 1800
            },	
			new MissionActivateRageAttackKillingZombiesOnRun(5) {
                ID = 140,
                Stamps = 1,
                MinimumRankIndex = 8,
                MaximumRankIndex = 9,
                SkipCost = 3500
            },	
            new MissionActivateRageAttackKillingZombiesOnRun(10) {
                ID = 58,
                Stamps = 3,
                MinimumRankIndex = 11,
                MaximumRankIndex = 14,
                SkipCost = 9000
            },	
			
				
            new MissionActivateRageAttackWithDrink(5) {
                ID = 59,
                Stamps = 1,
                MinimumRankIndex = 0,
                MaximumRankIndex = 1,
                SkipCost = 350},		
            new MissionActivateRageAttackWithDrink(15) {
                ID = 60,
                Stamps = 1,
                MinimumRankIndex = 4,
                MaximumRankIndex = 6,
                SkipCost = 2000
            },		
            new MissionActivateRageAttackWithDrink(50) {
                ID = 61,
                Stamps = 2,
                MinimumRankIndex = 9,
                MaximumRankIndex = 10,
                SkipCost = 5500
            },		
            new MissionActivateRageAttackWithDrink(100) {
                ID = 62,
                Stamps = 3,
                MinimumRankIndex = 13,
                MaximumRankIndex = 14,
                SkipCost = 8000
            },		
            new MissionActivateRageAttackWithDrinkOnRun(5) {
                ID = 63,
                Stamps = 2,
                MinimumRankIndex = 2,
                MaximumRankIndex = 3,
                SkipCost = 1200
            },		
            new MissionActivateRageAttackWithDrinkOnRun(20) {
                ID = 64,
                Stamps = 2,
                MinimumRankIndex = 7,
                MaximumRankIndex = 8,
                SkipCost = 3500
            },		
            new MissionActivateRageAttackWithDrinkOnRun(30) {
                ID = 65,
                Stamps = 2,
                MinimumRankIndex = 11,
                MaximumRankIndex = 12,
                SkipCost = 4500
            },		
            new MissionRollUnderObstacles(5) {
                ID = 66,
                Stamps = 1,
                MinimumRankIndex = 0,
                MaximumRankIndex = 1,
                SkipCost = 250
            },	
			new MissionRollUnderObstacles(15) {
                ID = 141,
                Stamps = 1,
                MinimumRankIndex = 2,
                MaximumRankIndex = 3,
                SkipCost = 900
            },	
			
            new MissionRollUnderObstacles(45) {
                ID = 67,
                Stamps = 1,
                MinimumRankIndex = 6,
                MaximumRankIndex = 7,
                SkipCost = 2500
            },		
            new MissionRollUnderObstacles(300) {
                ID = 68,
                Stamps = 1,
                MinimumRankIndex = 10,
                MaximumRankIndex = 12,
                SkipCost = 4500
            },		
            new MissionRollUnderObstaclesOnRun(10) {
                ID = 69,
                Stamps = 1,
                MinimumRankIndex = 4,
                MaximumRankIndex = 5,
                SkipCost = 1800
            },		
            new MissionRollUnderObstaclesOnRun(20) {
                ID = 70,
                Stamps = 1,
                MinimumRankIndex = 8,
                MaximumRankIndex = 9,
                SkipCost = 2400
            },		
            new MissionRollUnderObstaclesOnRun(30) {
                ID = 71,
                Stamps = 1,
                MinimumRankIndex = 11,
                MaximumRankIndex = 12,
                SkipCost = 4500
            },		
            new MissionRollUnderObstaclesOnRun(50) {
                ID = 72,
                Stamps = 2,
                MinimumRankIndex = 13,
                MaximumRankIndex = 14,
                SkipCost = 6500
            },		
            new MissionJumpOverObstacles(10) {
                ID = 73,
                Stamps = 1,
                MinimumRankIndex = 1,
                MaximumRankIndex = 2,
                SkipCost = 350
            },		
            new MissionJumpOverObstacles(30) {
                ID = 74,
                Stamps = 1,
                MinimumRankIndex = 2,
                MaximumRankIndex = 3,
                SkipCost = 900
            },		
            new MissionJumpOverObstacles(100) {
                ID = 75,
                Stamps = 1,
                MinimumRankIndex = 6,
                MaximumRankIndex = 8,
                SkipCost = 2800
            },		
            new MissionJumpOverObstacles(150) {
                ID = 76,
                Stamps = 1,
                MinimumRankIndex = 11,
                MaximumRankIndex = 12,
                SkipCost = 5000
            },		
            new MissionJumpOverObstaclesOnRun(5) {
                ID = 77,
                Stamps = 1,
                MinimumRankIndex = 0,
                MaximumRankIndex = 0,
                SkipCost = 250
            },		
            new MissionJumpOverObstaclesOnRun(20) {
                ID = 78,
                Stamps = 1,
                MinimumRankIndex = 4,
                MaximumRankIndex = 5,
                SkipCost = 1800},		
            new MissionJumpOverObstaclesOnRun(50) {
                ID = 79,
                Stamps = 2,
                MinimumRankIndex = 9,
                MaximumRankIndex = 10,
                SkipCost = 4500
            },		
            new MissionJumpOverObstaclesOnRun(100) {
                ID = 80,
                Stamps = 3,
                MinimumRankIndex = 13,
                MaximumRankIndex = 14,
                SkipCost = 6500
            },		
            new MissionPickAmmo(5) {
                ID = 81,
                Stamps = 1,
                MinimumRankIndex = 2,
                MaximumRankIndex = 4,
                SkipCost = 900
            },		
            new MissionPickAmmo(35) {
                ID = 82,
                Stamps = 2,
                MinimumRankIndex = 9,
                MaximumRankIndex = 11,
                SkipCost = 4500
            },		
            new MissionPickAmmo(65) {
                ID = 83,
                Stamps = 2,
                MinimumRankIndex = 12,
                MaximumRankIndex = 14,
                SkipCost = 6000
            },		
            new MissionPickAmmoOnRun(1) {
                ID = 84,
                Stamps = 1,
                MinimumRankIndex = 0,
                MaximumRankIndex = 1,
                SkipCost = 250
            },		
            new MissionPickAmmoOnRun(5) {
                ID = 85,
                Stamps = 1,
                MinimumRankIndex = 5,
                MaximumRankIndex = 8,
                SkipCost = 2500
            },		
            new MissionPickJetboots(2) {
                ID = 86,
                Stamps = 1,
                MinimumRankIndex = 0,
                MaximumRankIndex = 1,
                SkipCost = 350
            },		
            new MissionPickJetboots(5) {
                ID = 87,
                Stamps = 1,
                MinimumRankIndex = 3,
                MaximumRankIndex = 4,
                SkipCost = 1200
            },		
            new MissionPickJetboots(10) {
                ID = 88,
                Stamps = 1,
                MinimumRankIndex = 6,
                MaximumRankIndex = 8,
                SkipCost = 2500
            },		
            new MissionPickJetbootsOnRun(3) {
                ID = 89,
                Stamps = 1,
                MinimumRankIndex = 10,
                MaximumRankIndex = 11,
                SkipCost = 4500
            },		
            new MissionPickJetbootsOnRun(5) {
                ID = 90,
                Stamps = 2,
                MinimumRankIndex = 13,
                MaximumRankIndex = 14,
                SkipCost = 6500
            },		
            new MissionPickMagnet(3) {
                ID = 91,
                Stamps = 1,
                MinimumRankIndex = 0,
                MaximumRankIndex = 1,
                SkipCost = 250
            },		
            new MissionPickMagnet(10) {
                ID = 92,
                Stamps = 2,
                MinimumRankIndex = 4,
                MaximumRankIndex = 5,
                SkipCost = 2250
            },		
            new MissionPickMagnet(30) {
                ID = 93,
                Stamps = 1,
                MinimumRankIndex = 8,
                MaximumRankIndex = 9,
                SkipCost = 3600
            },		
            new MissionPickMagnetOnRun(2) {
                ID = 94,
                Stamps = 1,
                MinimumRankIndex = 2,
                MaximumRankIndex = 3,
                SkipCost = 900
            },		
            new MissionPickMagnetOnRun(3) {
                ID = 95,
                Stamps = 1,
                MinimumRankIndex = 6,
                MaximumRankIndex = 7,
                SkipCost = 2700
            },		
            new MissionPickMagnetOnRun(5) {
                ID = 96,
                Stamps = 1,
                MinimumRankIndex = 11,
                MaximumRankIndex = 12,
                SkipCost = 4500
            },		
            new MissionPickMagnetOnRun(10) {
                ID = 97,
                Stamps = 1,
                MinimumRankIndex = 13,
                MaximumRankIndex = 14,
                SkipCost = 7500
            },		
            new MissionPickinstantRage(5) {
                ID = 98,
                Stamps = 1,
                MinimumRankIndex = 0,
                MaximumRankIndex = 1,
                SkipCost = 350
            },		
            new MissionPickinstantRage(15) {
                ID = 99,
                Stamps = 2,
                MinimumRankIndex = 4,
                MaximumRankIndex = 5,
                SkipCost = 3500
            },		
            new MissionPickinstantRage(35) {
                ID = 100,
                Stamps = 2,
                MinimumRankIndex = 8,
                MaximumRankIndex = 9,
                SkipCost = 5400
            },		
			new MissionPickinstantRage(100) {
                ID = 101,
                Stamps = 3,
                MinimumRankIndex = 12,
                MaximumRankIndex = 14,
                SkipCost = 6750
            },		
            new MissionPickInstantRageOnRun(3) {
                ID = 102,
                Stamps = 1,
                MinimumRankIndex = 2,
                MaximumRankIndex = 3,
                SkipCost = 1350
            },		
            new MissionPickInstantRageOnRun(10) {
                ID = 103,
                Stamps = 2,
                MinimumRankIndex = 6,
                MaximumRankIndex = 7,
                SkipCost = 4700
            },		
            new MissionPickInstantRageOnRun(20) {
                ID = 104,
                Stamps = 3,
                MinimumRankIndex = 10,
                MaximumRankIndex = 11,
                SkipCost = 6000
            },		
            new MissionCollectCoins(300) {
                ID = 105,
                Stamps = 1,
                MinimumRankIndex = 0,
                MaximumRankIndex = 0,
                SkipCost = 225
            },		
            new MissionCollectCoins(650) {
                ID = 106,
                Stamps = 1,
                MinimumRankIndex = 1,
                MaximumRankIndex = 1,
                SkipCost = 450
            },		
            new MissionCollectCoins(2000) {
                ID = 107,
                Stamps = 1,
                MinimumRankIndex = 2,
                MaximumRankIndex = 3,
                SkipCost = 900
            },		
            new MissionCollectCoins(10000) {
                ID = 108,
                Stamps = 1,
                MinimumRankIndex = 6,
                MaximumRankIndex = 7,
                SkipCost = 2700
            },		
            new MissionCollectCoins(30000) {
                ID = 109,
                Stamps = 1,
                MinimumRankIndex = 12,
                MaximumRankIndex = 14,
                SkipCost = 5400
            },		
            new MissionCollectCoinsOnRun(500) {
                ID = 110,
                Stamps = 1,
                MinimumRankIndex = 0,
                MaximumRankIndex = 2,
                SkipCost = 450
            },		
            new MissionCollectCoinsOnRun(1500) {
                ID = 111,
                Stamps = 2,
                MinimumRankIndex = 4,
                MaximumRankIndex = 5,
                SkipCost = 2700
            },		
            new MissionCollectCoinsOnRun(3000) {
                ID = 112,
                Stamps = 2,
                MinimumRankIndex = 8,
                MaximumRankIndex = 9,
                SkipCost = 4500
            },		
            new MissionCollectCoinsOnRun(5000) {
                ID = 113,
                Stamps = 3,
                MinimumRankIndex = 10,
                MaximumRankIndex = 11,
                SkipCost = 6000
            },		
            new MissionCollectCoinsWithMagnet(50) {
                ID = 114,
                Stamps = 1,
                MinimumRankIndex = 0,
                MaximumRankIndex = 1,
                SkipCost = 375
            },		
            new MissionCollectCoinsWithMagnet(500) {
                ID = 115,
                Stamps = 2,
                MinimumRankIndex = 8,
                MaximumRankIndex = 9,
                SkipCost = 4500
            },		
            new MissionCollectCoinsWithMagnet(1000) {
                ID = 116,
                Stamps = 2,
                MinimumRankIndex = 10,
                MaximumRankIndex = 11,
                SkipCost = 5250
            },		
            new MissionCollectCoinsWithMagnetOnRun(50) {
                ID = 117,
                Stamps = 1,
                MinimumRankIndex = 2,
                MaximumRankIndex = 3,
                SkipCost = 900
            },		
            new MissionCollectCoinsWithMagnetOnRun(100) {
                ID = 118,
                Stamps = 1,
                MinimumRankIndex = 5,
                MaximumRankIndex = 7,
                SkipCost = 2250
            },		
            new MissionCollectCoinsWithMagnetOnRun(200) {
                ID = 119,
                Stamps = 2,
                MinimumRankIndex = 12,
                MaximumRankIndex = 14,
                SkipCost = 6750
            }
        };

        /// <summary>
        /// Returns the static list by reference. MissionQueue.InstanceWithQueuedMissionsFromFactory
        /// uses it directly as its queued list, so DequeueMission and QueueAllMissions on that
        /// queue edit this list. MissionQueue.Load also puts these same mission objects into its
        /// queued list, so any state kept on them is shared by every queue that holds them.
        /// </summary>
        public static List<IMission> GetDefaultMissions()
        {
            return defaultMissions;
        }

        /// <summary>
        /// Answers by a linear scan that compares only the ID, ignoring the mission's class and
        /// target. For example, a MissionCollectCoins object given ID 1 returns true because ID 1
        /// belongs to MissionReachScore(1500). A null argument throws NullReferenceException at the
        /// first comparison, since the list is never empty.
        /// </summary>
        public static bool HasMissionID(IMission m)
        {
            foreach (IMission mission in defaultMissions)
            {
                // The first match ends the scan; with unique IDs at most one entry can match
                // anyway.
                if (mission.ID == m.ID)
                {
                    return true;
                }
            }
            // Reached only when no entry carries the ID, for example 0 or 144.
            return false;
        }
    }
}
