/*
 * Plain value types describing road content. A block holds its difficulty, rank limit, length and
 * placed objects. A road object holds its placement plus optional kind-specific settings. A
 * decoration holds display counters and rotating sub-decoration names. Each RoadObjectInfo
 * constructor fills one group of optional fields and sets the rest to -1 or false; the copy
 * constructor shifts an entry along z.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Subsystems.Roads
{
	/// <summary>
	/// Copying a BlockInfo copies only the objects list reference, so the copies share one list.
	/// </summary>
	public struct BlockInfo
	{
		public string				name;
		public int					difficult;
		public int					maxRank;
		public int					meters;
		public int					displays;
		public List<RoadObjectInfo>	objects;
		
		public BlockInfo(string p_Name, int p_Difficult, int p_MaxRank, int p_Meters, List<RoadObjectInfo> p_Objects)
		{
			name		= p_Name;
			difficult	= p_Difficult;
			maxRank		= p_MaxRank;
			meters		= p_Meters;
			objects		= p_Objects;
			displays	= 0;
		}
	}
	
	public struct RoadObjectInfo
	{
		public string	block;
		public string	name;
		public int		track;
		public float	y;
		public float	z;
		public int		behaviour;
		public int		diceCost;
		public bool		forceShow;
		public bool		energyDrink;
		public bool		magneticBackpack;
		public bool		jetBoots;
		public bool		weapon;
		public int		count;
		public int		directionLast;

		/// <summary>
		/// For plain objects; -1 and false mark every optional setting as unused.
		/// </summary>
		public RoadObjectInfo(string p_Block, string p_Name, int p_Track, float p_Z, float p_Y)
		{
			block			= p_Block;
			name			= p_Name;
			track			= p_Track;
			z				= p_Z;
			y				= p_Y;
			behaviour		= -1;
			diceCost		= -1;
			forceShow		= false;
			energyDrink		= false;
			magneticBackpack= false;
			jetBoots		= false;
			weapon			= false;
			count			= -1;
			directionLast	= -1;
		}

		/// <summary>
		/// count and directionLast match the parameters CoinReplicator.Init takes.
		/// </summary>
		public RoadObjectInfo(string p_Block, string p_Name, int p_Track, float p_Z, float p_Y, int p_Count, int p_DirectionLast)
		{
			block			= p_Block;
			name			= p_Name;
			track			= p_Track;
			z				= p_Z;
			y				= p_Y;
			behaviour		= -1;
			diceCost		= -1;
			forceShow		= false;
			energyDrink		= false;
			magneticBackpack= false;
			jetBoots		= false;
			weapon			= false;
			count			= p_Count;
			directionLast	= p_DirectionLast;
		}
		
		/// <summary>
		/// The flags match the power-up kinds Powerup.Init accepts; diceCost is the only extra
		/// number set.
		/// </summary>
		public RoadObjectInfo(string p_Block, string p_Name, int p_Track, float p_Z, float p_Y, int p_DiceCost, bool p_ForceShow, bool p_EnergyDrink, bool p_MagneticBackpack, bool p_Jetboots, bool p_Weapon)
		{
			block			= p_Block;
			name			= p_Name;
			track			= p_Track;
			z				= p_Z;
			y				= p_Y;
			behaviour		= -1;
			diceCost		= p_DiceCost;
			forceShow		= p_ForceShow;
			energyDrink		= p_EnergyDrink;
			magneticBackpack= p_MagneticBackpack;
			jetBoots		= p_Jetboots;
			weapon			= p_Weapon;
			count			= -1;
			directionLast	= -1;
		}

		public RoadObjectInfo(string p_Block, string p_Name, int p_Track, float p_Z, float p_Y, int p_Behaviour)
		{
			block			= p_Block;
			name			= p_Name;
			track			= p_Track;
			z				= p_Z;
			y				= p_Y;
			behaviour		= p_Behaviour;
			diceCost		= -1;
			forceShow		= false;
			energyDrink		= false;
			magneticBackpack= false;
			jetBoots		= false;
			weapon			= false;
			count			= -1;
			directionLast	= -1;
		}
		
		/// <summary>
		/// Copies every field and offsets z by p_Z; for example, an origin z of 12 with a p_Z of
		/// 100 gives 112.
		/// </summary>
		public RoadObjectInfo(RoadObjectInfo origin, float p_Z)
		{
			block			= origin.block;
			name			= origin.name;
			track			= origin.track;
			y				= origin.y;
			z				= origin.z + p_Z;
			behaviour		= origin.behaviour;
			diceCost		= origin.diceCost;
			forceShow		= origin.forceShow;
			energyDrink		= origin.energyDrink;
			magneticBackpack= origin.magneticBackpack;
			jetBoots		= origin.jetBoots;
			weapon			= origin.weapon;
			count			= origin.count;
			directionLast	= origin.directionLast;
			
		}
	}
	
	/// <summary>
	/// Because this is a struct, GetName and IncDisplays change only the copy they are called on,
	/// so callers must use a stored variable or array element to keep the rotation state.
	/// </summary>
	public struct DecorationInfo
	{
		public string	name;
		public int		startDisplays;
		public int		displays;
		public int		displaysAdd;
		public int		repeatCount;
		public int		repeatRandomCount;
		public string	subDecorationName;
		private string	lastName;
		private int		lastNameIndex;
		
		public DecorationInfo(string p_Name, int p_StartDisplays, int p_DisplaysAdd, int p_RepeatCount, int p_RepeatRandomCount, string p_SubDecorationName)
		{
			name					= p_Name;
			startDisplays			= p_StartDisplays;
			displays				= p_StartDisplays;
			displaysAdd				= p_DisplaysAdd;
			repeatCount				= p_RepeatCount;
			repeatRandomCount		= p_RepeatRandomCount;
			subDecorationName		= p_SubDecorationName;
			
			lastName				= string.Empty;
			lastNameIndex			= 0;
		}
		
		/// <summary>
		/// The first call, and every call while subDecorationName is empty, returns name; later
		/// calls cycle through the comma-separated names. With name a and subnames b,c, the calls
		/// return a, b, c, b, c.
		/// </summary>
		public string GetName()
		{
			string[] names			= subDecorationName.Split(',');
			
			if (subDecorationName == string.Empty || lastName == string.Empty)
				lastName			= name;
			else
			{
				lastName			= names [lastNameIndex];
				
				lastNameIndex++;
				
				if (lastNameIndex >= names.Length)
					lastNameIndex = 0;
			}
			
			return lastName;
		}
		
		/// <summary>
		/// displays grows from startDisplays by displaysAdd on each call.
		/// </summary>
		public void IncDisplays()
		{
			displays += displaysAdd;
		}
	}
}
