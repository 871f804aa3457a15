/*
 * Spawns a row of pooled coins, one per LateUpdate until the count runs out, spaced 3 units apart
 * along z and starting one unit above its own position. directionLast can shift the last coin 1.2
 * sideways. Each coin's starting spin comes from a rotation counter for its track that all
 * replicators share. Drop returns the active coins to the pool once the player passes the last
 * spawned coin.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Subsystems.Roads
{
	public class CoinReplicator : RoadObject
	{
		private int 		m_Count;
		private int 		m_DirectionLast;
		private List<GameObject> m_Coins;

		private float		m_LastItemZ;

		private int			m_CoinIndex;

		public void Init(string blockName, int track, float y, float zPos, int count, int directionLast)
		{
			base.Init (blockName, track, y, zPos);

			m_CoinIndex		= 0;
			m_DirectionLast = directionLast;
			m_Coins			= new List<GameObject>();
			m_Count			= count;
		}

		/// <summary>
		/// One counter per track index 0 to 2, shared by every replicator until ResetCoinRotation
		/// zeroes them.
		/// </summary>
		private static float[] rotations = new float[3];


		void LateUpdate()
		{
			if (m_Count > 0)
			{
				GameObject coin			= Pool.PickObject ("coin", null);

				m_Coins.Add (coin);

				coin.transform.position	= Vector3.up + transform.position + Vector3.forward * 3 * m_CoinIndex;
				m_LastItemZ				= coin.transform.position.z;

				// directionLast 0 moves the final coin left and 1 keeps it in line; any other
				// value moves it right.
				if (m_DirectionLast != 1 && m_Count == 1)
				{
					if (m_DirectionLast == 0)
					{
						coin.transform.position = coin.transform.position + Vector3.left * 1.2f;
					}
					else
					{
						coin.transform.position = coin.transform.position + Vector3.right * 1.2f;
					}
				}

				coin.GetComponent<Coin>().StartRotation (GetNextRotation(GetTrack()));
				
				m_CoinIndex++;
				m_Count--;
			}
		}
		
		public override bool Drop(bool force)
		{
			if (force || m_LastItemZ < Game.GetGame().player.GetZ())
			{
				for(int i=0; i<m_Coins.Count; i++)
				{
					if (m_Coins[i].activeSelf)
						Pool.DropObject(m_Coins[i]);
				}

				m_Coins.Clear();

				// Zeroing the count stops LateUpdate from spawning more coins after a forced drop.
				m_Count = 0;

				base.Drop(false);

				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns the current value, then advances it by 15, wrapping only above 360. From 345
		/// this returns 345 and stores 360; the next call returns 360 and stores 15.
		/// </summary>
		public static float GetNextRotation(int trackId)
		{
			float rot			= rotations [trackId];
			rotations [trackId] += 15;

			if (rotations[trackId] > 360)
				rotations [trackId] -= 360;

			return rot;
		}

		public static void ResetCoinRotation()
		{
			rotations [0] = 0;
			rotations [1] = 0;
			rotations [2] = 0;
		}
	}
}
