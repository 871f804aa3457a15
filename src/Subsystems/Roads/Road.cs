/*
 * Builds and runs an endless three-track road: block layouts and decoration lists are parsed from
 * two XML data files, blocks are appended ahead of the player, and their objects are spawned from
 * a queue one per frame. Obstacles, zombies, objects and decorations the player has passed are
 * handed back to the pool. Init must run once before anything else, because it allocates the
 * shared static lists and creates the GameObject whose Update drives UpdateRoad each frame while
 * the game runs. UpdateRoad keeps a surface height for each track from the nearest obstacle, and
 * CheckCollision and GetY read it to land, drop or stop the player. Difficulty rises with play
 * time and rank and swings with distance, which steers the blocks that are picked.
 */
using System.Linq;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using Subsystems.Dlc;
using Util;
using Core;

namespace Subsystems.Roads
{
	/// <summary>
	/// All state is static, so there is a single road; the component instance only exists to
	/// receive Unity's Update calls.
	/// </summary>
	public class Road : BaseBehaviour
	{
		/// <summary>
		/// Block definitions from block_data, kept sorted by displays so that GetRandomBlock meets
		/// the least shown matching block first.
		/// </summary>
		private static List<BlockInfo> m_BlocksInfo;
		
		/// <summary>
		/// FIFO queue of objects from appended blocks, already offset by each block's start z;
		/// AddObjectPerFrame spawns the head one per frame.
		/// </summary>
		private static List<RoadObjectInfo> m_ObjectsToAdd;
		/// <summary>
		/// One list per track in spawn order; UpdateRoad and CheckCollision treat element 0 as the
		/// nearest obstacle.
		/// </summary>
		private static List<RoadObstacle>[] m_RoadObstacles;
		/// <summary>
		/// Coins, powerups and tutorial triggers in spawn order; the periodic sweep scans this list
		/// from the end.
		/// </summary>
		private static List<RoadObject> m_RoadObjects;

		private static List<Zombie>[] m_RoadZombies;
		/// <summary>
		/// Surface height of each track at the player's z, set from that track's head obstacle; 0
		/// is ground level.
		/// </summary>
		private static float[] m_TrackHeight;
		
		private static BreakLoosePlayer m_Player;
		private static XmlDocument m_XmlBlockData;
		
		/// <summary>
		/// Z where the next block begins; AddBlock advances it by the block's meters.
		/// </summary>
		private static float m_ZBase;
		/// <summary>
		/// Player z, cached at the start of UpdateRoad and used for the rest of that frame.
		/// </summary>
		private static float m_CurrentZ;
		public static bool isInitiated = false;
		/// <summary>
		/// Seconds since the last sweep of objects and zombies; a sweep runs once this passes 2.
		/// </summary>
		private static float m_TimeToClean;

		private static XmlDocument m_XmlDecorationData;
		private static List<DecorationInfo> m_DecorationsInfo;
		private static List<Decoration> m_Decorations;
		/// <summary>
		/// Decoration currently being repeated, and how many more times GetRandomDecoration returns
		/// it before picking another.
		/// </summary>
		private static DecorationInfo m_CurrentDecoration;
		private static int m_CurrentDecorationRepeat;

		private static DifficultLevel m_Difficult;
		/// <summary>
		/// Elapsed play time in seconds, the schema row in use (-1 until first computed, never
		/// lowered) and the time of the next row recalculation.
		/// </summary>
		private static float m_DifficultTime;
		private static int m_DifficultSchemaIndex;
		private static float m_NextDifficultCalc;
		/// <summary>
		/// Divides m_ZBase inside a cosine, so the difficulty mix repeats every 2π·1200 units of
		/// road, about 7540.
		/// </summary>
		private const float DIFFICULT_FACTOR = 1200f;
		/// <summary>
		/// Seconds between recalculations of the schema row.
		/// </summary>
		private const float DIFFICULT_INTERVAL_CALC = 10f;
		/// <summary>
		/// Names of the three most recently appended blocks, oldest first.
		/// </summary>
		public static List<string> m_VisibleBlocks;
		static GameObject roadGameObject = null;

		void Update () 
		{
			// The road advances only in these three running states; in any other state, heights,
			// spawning and cleanup stay frozen.
			if (  game.GetState() == States.Running || 
				  game.GetState() == States.RunningInBase || 
				  game.GetState() == States.RunningTutorial) 
			{
				UpdateRoad(Time.deltaTime);
			}
		}
		
		/// <summary>
		/// Allocates every static container before Reset, which reads and clears them, then adds
		/// the Road component to a new GameObject so that Unity starts calling Update.
		/// </summary>
		public static void Init(BreakLoosePlayer player)
		{
			m_TrackHeight = new float[3];

			m_RoadObstacles = new List<RoadObstacle>[3];
			m_RoadObstacles[0] = new List<RoadObstacle>();
			m_RoadObstacles[1] = new List<RoadObstacle>();
			m_RoadObstacles[2] = new List<RoadObstacle>();

			m_RoadObjects = new List<RoadObject>();
			m_ObjectsToAdd = new List<RoadObjectInfo>();

			m_RoadZombies = new List<Zombie>[3];
			m_RoadZombies[0] = new List<Zombie>();
			m_RoadZombies[1] = new List<Zombie>();
			m_RoadZombies[2] = new List<Zombie>();

			m_XmlBlockData = new XmlDocument();
			// With no resolver, LoadXml does not fetch external entities or DTDs that the data
			// might reference.
			m_XmlBlockData.XmlResolver = null;
			m_BlocksInfo = new List<BlockInfo>();
			m_XmlDecorationData = new XmlDocument();
			m_XmlDecorationData.XmlResolver = null;
			m_DecorationsInfo = new List<DecorationInfo>();
			m_Decorations = new List<Decoration>();
			m_CurrentDecorationRepeat = 0;

			m_Player = player;
			m_VisibleBlocks = new List<string>();
			Reset();
			roadGameObject = new GameObject("Road");
			roadGameObject.AddComponent<Road>();
			isInitiated = true;
		}
		
		public static void Reset()
		{
			LoadBlockData();
			
			m_TrackHeight[0] = 0;
			m_TrackHeight[1] = 0;
			m_TrackHeight[2] = 0;

			m_ZBase = 0;
			m_TimeToClean = 0;

			m_DifficultTime = 0;
			// The value -1 lets the first recalculation set any row, because SetDifficultLevel
			// only moves the row upward; a next-calc time of 0 makes that recalculation happen on
			// the first frame in which time has elapsed.
			m_DifficultSchemaIndex = -1;
			m_NextDifficultCalc = 0;
			m_Difficult = DifficultLevel.VeryEasy;

			m_ObjectsToAdd.Clear();
			
			for ( int i = 0; i < 3; i++ ) 
			{
				for ( int j = 0; j < m_RoadObstacles[i].Count; j++) 
				{
					m_RoadObstacles[i][j].Drop(true);
				}
				
				m_RoadObstacles[i].Clear();

				for ( int j = 0; j < m_RoadZombies[i].Count; j++) 
				{
					// Zombies are dropped with false here, while the periodic sweep in UpdateRoad
					// drops them with true.
					m_RoadZombies[i][j].Drop(false);
				}
				
				m_RoadZombies[i].Clear();
			}
			
			for ( int j = 0; j < m_RoadObjects.Count; j++ ) 
			{
				m_RoadObjects[j].Drop(true);
			}
			
			m_RoadObjects.Clear();
						
			for ( int j = 0; j < m_Decorations.Count; j++) 
			{
				m_Decorations[j].Drop();
			}
			
			m_Decorations.Clear();

			BuildFirstBlocks();
		}
		
		
		/// <summary>
		/// Called each frame from Update. Track heights are refreshed first, even while the player
		/// dies. After that, at most one maintenance step of the else-if chain runs per frame, in
		/// priority order: decorations, cleanup, a new block, then one queued object.
		/// </summary>
		public static void UpdateRoad(float delta)
		{
			m_CurrentZ = m_Player.GetZ();

			for ( int i = 0; i < 3; i++ ) 
			{
				if ( m_RoadObstacles[i].Count > 0 )
				{
					// Once the player is past the head obstacle's far end, or the obstacle is
					// disabled, it is dropped and the next one becomes the head. Without
					// FallAfter, the track keeps its last height until the player enters the next
					// obstacle's z span.
					if ( m_CurrentZ > m_RoadObstacles[i][0].bounds.max.z || m_RoadObstacles[i][0].IsEnabled() == false) 
					{
						if ( m_RoadObstacles[i][0].FallAfter() ) 
						{
							SetY(i, 0);
						}
						
						m_RoadObstacles[i][0].Drop(true);
						m_RoadObstacles[i].RemoveAt(0);
					} 
					else if (m_CurrentZ > m_RoadObstacles[i][0].bounds.min.z ) 
					{ 
						if ( m_CurrentZ < m_RoadObstacles[i][0].bounds.max.z ) 
						{
							SetY(i, m_RoadObstacles[i][0].GetY(m_CurrentZ));
						}
					}
				}
				else 
				{
					// An empty track is at ground level.
					SetY(i, 0);
				}
			}
			
			// While dying, nothing is spawned or cleaned and difficulty stops advancing, but the
			// heights above stay current.
			if ( m_Player.IsDead() && m_Player.IsDying()) 
			{
				return;
			}
			
			m_TimeToClean += Time.deltaTime;
					
			// Keeps three decorations alive. The info list is sorted by displays in ascending
			// order, so if entry 0 has been shown more than 4 times, every entry has; ResetBlocks
			// then resets the counts and reshuffles, and the decoration is added on the next
			// frame.
			if ( m_Decorations.Count < 3 )  
			{
				if ( m_DecorationsInfo[0].displays > 4 ) 
				{
					ResetBlocks();
				} else {
					AddDecoration(GetRandomDecoration());
				}
			}
			else if ( m_Decorations[0].GetZ() < m_CurrentZ - 3 ) 
			{
				m_Decorations[0].Drop();
				m_Decorations.RemoveAt(0);
			}
			else if ( m_TimeToClean > 2f )
			{
				// The scan starts from the newest object and stops at the first one beyond
				// m_ZBase. Drop returns true when the object can go, and only then is it removed.
				// Iterating backwards keeps the indices still to be visited valid after RemoveAt.
				if ( m_RoadObjects.Count > 0 ) 
				{
					for (int i = m_RoadObjects.Count - 1; i >= 0; i-- ) 
					{
						if ( m_RoadObjects[i].GetZ() > m_ZBase ) break;
						if ( m_RoadObjects[i].Drop(false) ) m_RoadObjects.RemoveAt(i);
					}
				}

				for (int j = 0 ; j < 3; j++ ) 
				{
					for (int i = m_RoadZombies[j].Count - 1; i >= 0; i-- ) 
					{
						if ( m_RoadZombies[j][i].Drop(true) )m_RoadZombies[j].RemoveAt(i);
					}
				}

				m_TimeToClean = 0;
			}
			else if ( m_ZBase < m_CurrentZ + 50f ) 
			{
				if (Tutorial.IsActive()) return;
				
				AddBlock(GetRandomBlock((int)m_Difficult));
			}
			else if (!Tutorial.IsActive())
			{
				AddObjectPerFrame();
			}

			// Uses the delta passed in, whereas the cleanup timer above uses Time.deltaTime.
			SetDifficultLevel(delta);
		}
		
		
		/// <summary>
		/// Resolves the player against each track they occupy. A surface up to 0.40 above the
		/// player's feet is stepped onto, and a lower surface under a grounded player makes them
		/// fall. A higher surface means the head obstacle is in the way, so it is tested as
		/// rectangles. Example: with a track height of 1.0 and player y of 0.7, 0.7 + 0.40 = 1.1 ≥
		/// 1.0, so the player lands at 1.0; at y 0.5 the sum is 0.9, and the rectangle test runs.
		/// </summary>
		public static CollisionType CheckCollision() 
		{
			for (int i = 0 ; i < 3; i++ ) 
			{
				if ( m_Player.InTrack(i) ) 
				{
					if ( m_Player.GetY() < GetY(i) && m_Player.GetY() + 0.40f >= GetY(i) ) 
					{
						m_Player.OnSurfaceLand(GetY(i));
						continue;
					}
					else if ( m_Player.IsOnGround() && GetY(i) < m_Player.GetY()) 
					{
						m_Player.Fall();
						continue;
					}
					else if ( GetY(i) > m_Player.GetY()) 
					{
						if ( m_RoadObstacles[i].Count > 0 ) 
						{
							if ( m_RoadObstacles[i][0].IsEnabled() ) 
							{
								CollisionType collisionResult = CheckCollision( m_RoadObstacles[i][0].rect , Util.GameUtils.BoundsToRect(m_Player.GetBoxCollider().bounds) );
								
								// A front hit is cancelled in three cases: the obstacle lets a
								// rolling player pass; it ignores frontal hits, in which case the
								// player is put on top; or it is longer than 2 units and began
								// more than 1 unit behind the player, so the player is already
								// over it.
								if ( collisionResult == CollisionType.Front  )
								{
									if ( m_RoadObstacles[i][0].CanPassRolling() && m_Player.IsRolling() ) 
									{
										collisionResult = CollisionType.None;
									} 
									else if ( m_RoadObstacles[i][0].IgnoreFrontalHit() ) 
									{
										if ( m_Player.IsFalling() ) 
										{
											m_Player.OnSurfaceLand(GetY(i));	
										} 
										else 
										{
											m_Player.SetY(GetY(i));
										}

										collisionResult = CollisionType.None;
									}
									else if (m_RoadObstacles[i][0].bounds.extents.z > 1.0f && m_RoadObstacles[i][0].bounds.min.z < m_Player.GetZ() - 1.0f) 
									{
										m_Player.OnSurfaceLand(GetY(i));
										collisionResult = CollisionType.None;
									}
									else if ( m_RoadObstacles[i][0].IsDeadlyOnFrontalHit() ) 
									{
										collisionResult = CollisionType.Deadly;
									}
								}
																
								// The block is recorded before OnPlayerCollide. The first result
								// other than None ends the method, and if the obstacle declines
								// the hit, the remaining tracks are not checked.
								if ( collisionResult != CollisionType.None ) 
								{
									Game.GetGame().lastCollisionBlock = m_RoadObstacles[i][0].GetBlock();
									if ( m_RoadObstacles[i][0].OnPlayerCollide(collisionResult) ) 
									{
										return collisionResult;
									} 
									else 
									{
										return CollisionType.None;
									}
								}
							}
						}
					}
				}
			}
			
			return CollisionType.None;
		}
		
		/// <summary>
		/// shapeA is the obstacle and shapeB the player. Front means the player's bottom is more
		/// than 0.40 below the obstacle's top and the player's x range lies strictly inside the
		/// obstacle's. Otherwise an overlap is classed along the axis with less overlap. Example: A
		/// centred at (0,2), 2×2, and B at (0.5,1), 1×1 fail Front because both xMax are 1. Both
		/// half sums are 1.5, distances are -0.5 and 1, and overlaps are 1.0 and 0.5, so the
		/// vertical axis wins, and distanceY &gt; 0 gives Down.
		/// </summary>
		private static CollisionType CheckCollision(Rect shapeA, Rect shapeB)
		{
			if ( shapeB.yMin < shapeA.yMax - 0.40f && shapeB.xMin > shapeA.xMin && shapeA.xMax > shapeB.xMax)
			{
				return CollisionType.Front;
			}
			
			float distanceX = (shapeA.x + shapeA.width / 2) - (shapeB.x + shapeB.width / 2);
			float distanceY = (shapeA.y + shapeA.height / 2) - (shapeB.y + shapeB.height / 2);
			
			float halfWidths = shapeA.width /2 + shapeB.width /2;
			float halfHeights = shapeA.height /2 + shapeB.height /2;
			
			// The comparisons are strict, so rectangles that only touch at an edge do not collide.
			if( Mathf.Abs(distanceX) < halfWidths && Mathf.Abs(distanceY) < halfHeights)
			{
				float overlapX = halfWidths - Mathf.Abs(distanceX);
				float overlapY = halfHeights - Mathf.Abs(distanceY);
				
				if (overlapX >= overlapY)
				{
					if (distanceY > 0)
					{
						return CollisionType.Down;
					}
					else
					{
						return CollisionType.Up;
					}
				}
				else
				{
					if (distanceX > 0)
					{
						return CollisionType.Right;
					}
					else
					{
						return CollisionType.Left;
					}
				}
			}
			return CollisionType.None;
		}
		
		private static void SetY(int track, float y) 
		{
			m_TrackHeight[track] = y;
		}
		
		public static float GetY(int track)
		{
			return m_TrackHeight[track];
		}
		

		/// <summary>
		/// Maps a lateral position to a track. Each boundary belongs to the lower track, so x =
		/// 1.25 reads the centre track and 1.26 reads the right one.
		/// </summary>
		public static float GetYFromX(float x) 
		{
			if ( x <= -1.25f ) return GetY(0); //left
			if ( x <= 1.25f ) return GetY(1); //center 
			return GetY(2); //right
		}
		
		/// <summary>
		/// Needs the XmlDocuments and lists made by Init. With reload false, nothing is parsed and
		/// only the display counters are reset. Every element read here must exist in each node,
		/// because the indexer returns null for a missing one and InnerText then throws. Boolean
		/// fields are true only for the exact text 1.
		/// </summary>
		private static void LoadBlockData(bool reload = true)
		{
			if (reload) 
			{
				m_BlocksInfo.Clear();
				
				m_XmlBlockData.LoadXml(ResourceManager.LoadDataFile("block_data")); 
				// Each block node holds name, difficult, maxRank, meters and an objects list; an
				// object's name decides which extra fields are read.
				for (int i = 0; i < m_XmlBlockData["blocks"].ChildNodes.Count; i++)
				{
					List<RoadObjectInfo> objects = new List<RoadObjectInfo>();

					for (int j = 0; j < m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes.Count; j++) 
					{
						switch (m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["name"].InnerText) 
						{
						case "coinReplicator":
							objects.Add(new RoadObjectInfo(m_XmlBlockData["blocks"].ChildNodes[i]["name"].InnerText, //BlockName
								m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["name"].InnerText, //ObjectName
								int.Parse(m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["track"].InnerText), //Track
								float.Parse(m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["z"].InnerText), //Z
								float.Parse(m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["y"].InnerText), //Y
								int.Parse(m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["count"].InnerText),
								int.Parse(m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["directionLast"].InnerText)));
							break;

						case "boxPowerup":
							objects.Add(new RoadObjectInfo(m_XmlBlockData["blocks"].ChildNodes[i]["name"].InnerText, //BlockName
								m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["name"].InnerText, //ObjectName
								int.Parse(m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["track"].InnerText), //Track
								float.Parse(m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["z"].InnerText), //Z
								float.Parse(m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["y"].InnerText), //Y
								int.Parse(m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["diceCost"].InnerText), //Cost to spawn
								m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["forceShow"].InnerText == "1",
								m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["energyDrink"].InnerText == "1",
								m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["magneticBackpack"].InnerText == "1",
								m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["jetBoots"].InnerText == "1",
								m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["weapon"].InnerText == "1"));
							break;

						case "zombie":
							objects.Add(new RoadObjectInfo(m_XmlBlockData["blocks"].ChildNodes[i]["name"].InnerText, //BlockName
								m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["name"].InnerText, //ObjectName
								int.Parse(m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["track"].InnerText), //Track
								float.Parse(m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["z"].InnerText), //Z
								float.Parse(m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["y"].InnerText), //Y
								int.Parse(m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["behaviour"].InnerText)));
							break;

						default:
							objects.Add(new RoadObjectInfo(m_XmlBlockData["blocks"].ChildNodes[i]["name"].InnerText, //BlockName
								m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["name"].InnerText, //ObjectName
								int.Parse(m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["track"].InnerText), //Track
								float.Parse(m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["z"].InnerText), //Z
								float.Parse(m_XmlBlockData["blocks"].ChildNodes[i]["objects"].ChildNodes[j]["y"].InnerText))); //Y
							
							break;
						}
					}
					
					// The file's difficulty is stored minus one, so a 1 in the data matches a
					// (int)m_Difficult of 0 in GetRandomBlock.
					m_BlocksInfo.Add(new BlockInfo(m_XmlBlockData["blocks"].ChildNodes[i]["name"].InnerText, //Name
						int.Parse(m_XmlBlockData["blocks"].ChildNodes[i]["difficult"].InnerText) - 1, //Difficult
						int.Parse(m_XmlBlockData["blocks"].ChildNodes[i]["maxRank"].InnerText), //MaxRank
						int.Parse(m_XmlBlockData["blocks"].ChildNodes[i]["meters"].InnerText), //Meters
						objects));
				}
				
				m_DecorationsInfo.Clear();
				
				m_XmlDecorationData.LoadXml(ResourceManager.LoadDataFile("decorations")); 
				for (int i = 0; i < m_XmlDecorationData["decorations"].ChildNodes.Count; i++)
				{
					m_DecorationsInfo.Add(new DecorationInfo(m_XmlDecorationData["decorations"].ChildNodes[i]["name"].InnerText, //Name
						int.Parse(m_XmlDecorationData["decorations"].ChildNodes[i]["displays"].InnerText), //AmmountDisplayed
						int.Parse(m_XmlDecorationData["decorations"].ChildNodes[i]["displaysAdd"].InnerText),
						int.Parse(m_XmlDecorationData["decorations"].ChildNodes[i]["repeatCount"].InnerText), //Repeat
						int.Parse(m_XmlDecorationData["decorations"].ChildNodes[i]["repeatRandomCount"].InnerText), //RandomRepeat
						m_XmlDecorationData["decorations"].ChildNodes[i]["subDecorationNames"].InnerText));
				}				
			}
			
			ResetBlocks();
		}
		
		/// <summary>
		/// Sets block display counts to zero and decoration counts back to their start values, then
		/// shuffles both lists so that entries with equal counts come out in a new order.
		/// Decorations are also sorted by displays, because GetRandomDecoration and the reset test
		/// in UpdateRoad read entry 0 as the least shown.
		/// </summary>
		private static void ResetBlocks() 
		{
			for (int i = 0; i < m_BlocksInfo.Count; i++) 
			{
				// The entry is read, changed and written back, which is what makes the change
				// persist when the list holds a value type.
				BlockInfo block = m_BlocksInfo[i];
				block.displays = 0;
				m_BlocksInfo[i] = block;
			}
			GameUtils.Shuffle<BlockInfo>(m_BlocksInfo);
			
			for (int i = 0; i < m_DecorationsInfo.Count; i++) 
			{
				DecorationInfo decoration = m_DecorationsInfo[i];
				decoration.displays = decoration.startDisplays;
				m_DecorationsInfo[i] = decoration;
			}
			GameUtils.Shuffle<DecorationInfo>(m_DecorationsInfo);
			m_DecorationsInfo.Sort(delegate(DecorationInfo s1, DecorationInfo s2) { return s1.displays.CompareTo(s2.displays); });
		}
				
		/// <summary>
		/// Appends the first block with this exact name; if none matches, it adds nothing and
		/// returns false.
		/// </summary>
		private static bool AddBlock(string name) 
		{
			for ( int i = 0; i < m_BlocksInfo.Count; i++ ) 
			{
				if ( m_BlocksInfo[i].name == name ) 
				{
					AddBlock(m_BlocksInfo[i]);
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// Queues the block's objects at offsets from the current m_ZBase, then moves m_ZBase past
		/// the block. Example: with m_ZBase at 120 and a 40-meter block, the objects are placed
		/// from 120 and m_ZBase becomes 160. Always returns true.
		/// </summary>
		private static bool AddBlock(BlockInfo block) 
		{
			for (int i = 0; i < block.objects.Count; i++ ) 
			{
				m_ObjectsToAdd.Add(new RoadObjectInfo(block.objects[i], m_ZBase));
			} 
			
			m_ZBase += block.meters;
			
			m_VisibleBlocks.Add(block.name);
			// Only the last three names are kept.
			if ( m_VisibleBlocks.Count > 3 ) 
			{
				m_VisibleBlocks.RemoveAt(0);
			}
			
			return true;
		}
		
		/// <summary>
		/// Spawns only the oldest queued object, so a block's objects enter the scene over
		/// successive frames rather than all at once.
		/// </summary>
		private static void AddObjectPerFrame()
		{
			if (m_ObjectsToAdd.Count > 0) 
			{
				switch ( m_ObjectsToAdd[0].name ) 
				{
				case "coinReplicator":
					AddCoins(m_ObjectsToAdd[0]);
					break;
				case "boxPowerup":
					AddPowerup(m_ObjectsToAdd[0]);
					break;
				case "zombie":
					AddZombie(m_ObjectsToAdd[0]);
					break;
				default:
					AddObstacle(m_ObjectsToAdd[0]);
					break;
				}
				
				m_ObjectsToAdd.RemoveAt(0);
			}
		}
		
		private static void AddObstacle(RoadObjectInfo objectInfo)
		{	
			// Car and container names are replaced by a random variant. Random.Range with ints
			// excludes the upper bound, giving car_01 to car_03 and container_01 or container_02.
			if ( objectInfo.name.StartsWith("car") ) 
			{
				objectInfo.name = "car_0" + Random.Range(1, 4);
			}
			else if ( objectInfo.name.StartsWith("container") ) 
			{
				objectInfo.name = "container_0" + Random.Range(1, 3);
			}
						
			RoadObstacle roadObject = Pool.PickObject(objectInfo.name, null).GetComponent<RoadObstacle>();
			roadObject.Init(objectInfo.block, objectInfo.track, objectInfo.y, objectInfo.z);
			 
			// The track's current last obstacle is told about its new successor before the new one
			// is appended, which keeps each track list in spawn order.
			if ( m_RoadObstacles[roadObject.GetTrack()].Count > 0 ) 
			{			
				m_RoadObstacles[roadObject.GetTrack()][m_RoadObstacles[roadObject.GetTrack()].Count - 1].FallCheck(roadObject);
			}
			
			m_RoadObstacles[roadObject.GetTrack()].Add(roadObject);
		}
		
		private static void AddCoins(RoadObjectInfo objectInfo) 
		{				
			CoinReplicator coins = Pool.PickObject("coin_replicator", null).GetComponent<CoinReplicator>();
			coins.Init(objectInfo.block, objectInfo.track, objectInfo.y, objectInfo.z, objectInfo.count, objectInfo.directionLast);
			m_RoadObjects.Add(coins);
		}
		
		private static void AddZombie(RoadObjectInfo objectInfo) 
		{			
			// Every zombie gets a random model from zombie_01 to zombie_03, whatever name it came
			// with, and is filed under the track it reports after Init.
			objectInfo.name = "zombie_0" + Random.Range(1, 4);
			Zombie zombie = Pool.PickObject(objectInfo.name, null).GetComponent<Zombie>();
			zombie.Init(objectInfo.block, objectInfo.track, objectInfo.y, objectInfo.z, objectInfo.behaviour);
			m_RoadZombies[zombie.GetTrack()].Add(zombie);
		}
		
		private static void AddPowerup(RoadObjectInfo objectInfo)
		{
			Powerup powerup = Pool.PickObject("powerup", null).GetComponent<Powerup>();
			powerup.Init(objectInfo.block, objectInfo.track, objectInfo.y, objectInfo.z, 
				objectInfo.forceShow, objectInfo.energyDrink, objectInfo.magneticBackpack, objectInfo.jetBoots, objectInfo.weapon);
			m_RoadObjects.Add(powerup);
		}
		
		/// <summary>
		/// Every 10 seconds of play it picks a row of Constants.DIFFICULT_SCHEMA; on every call it
		/// sets the level from that row and the distance built so far.
		/// </summary>
		private static void SetDifficultLevel(float delta) 
		{
			m_DifficultTime += delta;
			if ( m_DifficultTime > m_NextDifficultCalc) 
			{
				m_NextDifficultCalc += DIFFICULT_INTERVAL_CALC;
				int highIndex = Constants.DIFFICULT_SCHEMA.GetUpperBound(0);
				float time = 0f;
				
				// Walks down from the last row while the row's rank threshold in column 0 is at
				// least the player's rank index, stopping at row 0.
				while ( highIndex > 0 && Constants.DIFFICULT_SCHEMA[highIndex,0] >= BaseData.missionEngine.GetRankIndex() ) 
				{
					highIndex--;
				}
	
				int diffIndex = highIndex;
				
				// Column 1 holds minutes. The chosen row is the last one whose running total of
				// minutes has elapsed, falling back to highIndex. Example: from highIndex 2, with
				// 1 and 2 minutes in rows 2 and 3, at 90 s the totals are 60 s (reached) and 180 s
				// (not reached), so row 2 is chosen.
				for (int i = highIndex; i <= Constants.DIFFICULT_SCHEMA.GetUpperBound(0); i++)
				{
					time += Constants.DIFFICULT_SCHEMA[i, 1];

					if ( m_DifficultTime >= time * 60f ) 
					{
						diffIndex = i;
					} 
					else 
					{
						break;
					}
				}
				
				// The row never moves back down within a run.
				if ( diffIndex > m_DifficultSchemaIndex ) 
				{
					m_DifficultSchemaIndex = diffIndex;
				}
			}
			
			// Columns 2 to 6 are percentage shares. The cosine of distance, in -1..1, is compared
			// with cumulative shares mapped onto the same range as 2·sum/100 − 1. The first column
			// whose threshold exceeds the cosine sets the level, with column 2 giving 4 and column
			// 6 giving 0. Example: a share of 10 in column 2 gives a threshold of -0.8, so a
			// cosine of -0.9 yields level 4. If no threshold is exceeded, the level stays as it
			// was.
			float cos = Mathf.Cos(m_ZBase / Road.DIFFICULT_FACTOR);
			float shareSum = 0f;

			for (int i = 2; i < 7; i++) 
			{
				shareSum += Constants.DIFFICULT_SCHEMA[m_DifficultSchemaIndex, i];
				if ( cos < ( (2f * shareSum / 100f) - 1f)) 
				{
					m_Difficult = (DifficultLevel)(4 - (i - 2));
					break;
				}
			}				
		}
		
		/// <summary>
		/// Blocks are sorted by displays, so the first block that matches the difficulty and rank
		/// limit and is not start is one of the least shown. Its counter rises and the list is
		/// re-sorted, which spreads repeats across the matching blocks.
		/// </summary>
		private static BlockInfo GetRandomBlock(int difficult)
		{
			// The name none marks that no block matched.
			BlockInfo randomBlock = new BlockInfo("none", -1, -1, 0, null);
			for ( int i = 0; i < m_BlocksInfo.Count; i++ ) 
			{
				if ( m_BlocksInfo[i].difficult == difficult ) 
				{
					if ( m_BlocksInfo[i].maxRank >= BaseData.missionEngine.GetRankIndex() ) 
					{
						if ( m_BlocksInfo[i].name != "start" ) 
						{
							randomBlock = m_BlocksInfo[i];
							randomBlock.displays++;
							m_BlocksInfo[i] = randomBlock;
							m_BlocksInfo.Sort(delegate(BlockInfo b1, BlockInfo b2) { return b1.displays.CompareTo(b2.displays); });
							break;
						}
					}
				}
			}

			if ( randomBlock.name == "none" ) 
			{
				// If no block matches the difficulty and rank, a random one other than the start
				// block is picked. Random.Range with ints excludes the upper bound.
				List<BlockInfo> blocks = m_BlocksInfo.FindAll(b => b.name != "start");
				randomBlock = blocks[Random.Range(0, blocks.Count)];
			}
						
			return randomBlock;
		}
		
		public static void BuildFirstBlocks()
		{
			m_CurrentDecorationRepeat = 0; 
			// Two fixed decorations are placed first, the first at the origin because Reset
			// emptied the decoration list, followed by the start block.
			AddDecoration("bloco_base_militar");
			AddDecoration("bloco_01");
			AddBlock("start");
			
			if ( Game.GetGame().initialGameState == Game.InitialGameState.TUTORIAL )
			{
				Tutorial.Activate();
			}
			
			// BuildTutorialBlocks sets m_ZBase back to 0, so its layout overlaps the start block.
			// Objects that the start block queued do not spawn while the tutorial is active,
			// because UpdateRoad only calls AddObjectPerFrame outside it.
			if ( Tutorial.IsActive() )
			{
				BuildTutorialBlocks();
			}
			else 
			{
				// Both calls go through the name, so AddBlock appends the first block with the
				// chosen name.
				AddBlock( GetRandomBlock((int)m_Difficult).name );
				AddBlock( GetRandomBlock((int)m_Difficult).name );
			}
		}
		
		/// <summary>
		/// Looks at the player's track in list order, skips dead zombies and stops at the first
		/// living one ahead. The result is true when that gap is under 6 units, for example 4 units
		/// ahead. If every zombie there is dead, the start value of 999999 keeps the result false.
		/// </summary>
		public static bool HasReallyNearbyZombie() 
		{
			if ( m_RoadZombies[m_Player.GetTrack()].Count == 0 ) return false;				
			
			Zombie zombie;
			float distance = 999999f;
			for ( int i = 0; i < m_RoadZombies[m_Player.GetTrack()].Count; i++)
			{
				zombie = m_RoadZombies[m_Player.GetTrack()][i];
				if ( !zombie.IsAlive() ) continue;
				
				distance = zombie.GetZ() - m_Player.GetZ();
				if ( distance > 0 ) break;
			} 
			
			return distance < 6f;
		}
		
		/// <summary>
		/// Returns the zombies at or ahead of the player's z on that track, in spawn order; the
		/// filter runs when ToList is called.
		/// </summary>
		public static List<Zombie> GetNearZombies(int track) 
		{
			var nearZombies = m_RoadZombies[track].Where(zombie => zombie.GetZ() >= m_Player.GetZ());
			return nearZombies != null ? nearZombies.ToList() : null;
		}
		
		/// <summary>
		/// Only the head obstacle is considered, and the gap is absolute, so an obstacle just
		/// behind z but within distance is returned too.
		/// </summary>
		public static RoadObstacle GetObstacleInFront(int track, float z, float distance) 
		{
			if ( m_RoadObstacles[track].Count > 0 && Mathf.Abs((m_RoadObstacles[track][0].GetZ() - z)) < distance) 
			{
				return m_RoadObstacles[track][0];
			} 
			else 
			{
				return null;
			}
		}
		
		/// <summary>
		/// When the repeat counter is used up, the least shown decoration (entry 0) is counted and
		/// chosen. The counter is set to repeatCount plus a random 0 to repeatRandomCount−1, minus
		/// one for this call. Example: with repeatCount 3 and a roll of 0, the counter is 2, so the
		/// same name is returned by this call and the next two: three in a row.
		/// </summary>
		private static string GetRandomDecoration() 
		{
			if ( m_CurrentDecorationRepeat <= 0 ) 
			{
				DecorationInfo dec = m_DecorationsInfo[0];
				dec.IncDisplays();
				m_DecorationsInfo[0] = dec;
				
				m_CurrentDecorationRepeat = dec.repeatCount + Random.Range(0, dec.repeatRandomCount) - 1;
				m_CurrentDecoration = dec;
				
				// Re-sorting keeps the least shown decoration at index 0 for the next pick.
				m_DecorationsInfo.Sort(delegate(DecorationInfo s1, DecorationInfo s2) { return s1.displays.CompareTo(s2.displays); });
			} 
			else 
			{
				m_CurrentDecorationRepeat--;
			}
			
			return m_CurrentDecoration.GetName();
		}
		
		/// <summary>
		/// The first decoration sits at the origin, and each later one is placed after the current
		/// last. The list therefore stays in road order, and UpdateRoad can drop from the front.
		/// </summary>
		private static void AddDecoration(string name) 
		{
			Decoration dec = Pool.PickObject(name, null).GetComponent<Decoration>();
			if ( m_Decorations.Count == 0 ) 
			{
				dec.gameObject.transform.position = Vector3.zero;
			} 
			else 
			{
				dec.AppendAfter(m_Decorations.Last());
			}
			
			m_Decorations.Add(dec);
		}
		
		/// <summary>
		/// Lays out the fixed tutorial course directly, without the object queue. Most triggers sit
		/// 1 unit before their obstacles, while the cars in the jump section start 3 units earlier.
		/// m_ZBase ends at 305 (56+31+31+31+33+48+75), so new blocks are added once the player
		/// passes 255 and the tutorial is over.
		/// </summary>
		private static void BuildTutorialBlocks()
		{
			m_ZBase = 0;
			AddTutorialTrigger(10f, TutorialAction.TutorialStart);
			
			AddTutorialTrigger(m_ZBase + 55f, TutorialAction.SwipeRight);
			AddObstacle( new RoadObjectInfo("tutorial", "container", 0, m_ZBase + 56f, 0f));
			AddObstacle( new RoadObjectInfo("tutorial", "container", 1, m_ZBase + 56f, 0f));
			m_ZBase += 56f;
			
			AddTutorialTrigger(m_ZBase + 30f, TutorialAction.SwipeLeft);
			AddObstacle( new RoadObjectInfo("tutorial", "container", 0, m_ZBase + 31f, 0f));
			AddObstacle( new RoadObjectInfo("tutorial", "container", 2, m_ZBase + 31f, 0f));
			m_ZBase += 31f;
			
			AddTutorialTrigger(m_ZBase + 30f, TutorialAction.Down);
			AddObstacle( new RoadObjectInfo("tutorial", "obstacle_barricade_01", 0, m_ZBase + 31f, 0f));
			AddObstacle( new RoadObjectInfo("tutorial", "obstacle_barricade_04", 1, m_ZBase + 31f, 0f));
			AddObstacle( new RoadObjectInfo("tutorial", "obstacle_barricade_01", 2, m_ZBase + 31f, 0f));
			m_ZBase += 31f;
			
			AddTutorialTrigger(m_ZBase + 30f, TutorialAction.Up);
			AddObstacle( new RoadObjectInfo("tutorial", "car_01", 0, m_ZBase + 28f, 0f));
			AddObstacle( new RoadObjectInfo("tutorial", "obstacle_barricade_03", 1, m_ZBase + 31f, 0f));
			AddObstacle( new RoadObjectInfo("tutorial", "car_02", 2, m_ZBase + 28f, 0f));
			m_ZBase += 31f;

			AddTutorialTrigger(m_ZBase + 20f, TutorialAction.TapToAttack);
			AddZombie( new RoadObjectInfo("tutorial", "zombie", 1, m_ZBase + 21f, 0f) );
			AddTutorialTrigger(m_ZBase + 32f, TutorialAction.TapToAttack);
			AddZombie( new RoadObjectInfo("tutorial", "zombie", 1, m_ZBase + 33f, 0f) );

			m_ZBase += 33f;
			// The positional arguments follow the boxPowerup fields read in LoadBlockData:
			// diceCost 10, forceShow, then energyDrink, magneticBackpack, jetBoots and weapon.
			// Only forceShow and weapon are set.
			AddPowerup(new RoadObjectInfo("tutorial", "boxPowerup", 1, m_ZBase + 25f, 0f, 10, true, false, false, false, true));
						
			AddTutorialTrigger(m_ZBase + 35f, TutorialAction.FirstTapToShoot);
			AddTutorialTrigger(m_ZBase + 40f, TutorialAction.SecondTapToShoot);
			// The trailing argument fills the behaviour field, as in the zombie entries of
			// LoadBlockData.
			AddZombie( new RoadObjectInfo("tutorial", "zombie", 1, m_ZBase + 48f, 0f, 1) );
			
			m_ZBase += 48f;
			AddTutorialTrigger(m_ZBase + 10f, TutorialAction.ActivateFuryAttack);
						
			AddTutorialTrigger( m_ZBase + 15f, TutorialAction.Finished);
			AddZombie( new RoadObjectInfo("tutorial", "zombie", 2, m_ZBase + 25f, 0f, 1) );
			AddZombie( new RoadObjectInfo("tutorial", "zombie", 0, m_ZBase + 30f, 0f, 0) );
			AddZombie( new RoadObjectInfo("tutorial", "zombie", 1, m_ZBase + 35f, 0f, 1) );
			AddZombie( new RoadObjectInfo("tutorial", "zombie", 0, m_ZBase + 40f, 0f, 0) );
			AddZombie( new RoadObjectInfo("tutorial", "zombie", 1, m_ZBase + 45f, 0f, 1) );
			AddZombie( new RoadObjectInfo("tutorial", "zombie", 2, m_ZBase + 50f, 0f, 0) );
			
			m_ZBase += 75f;
		}
		
		/// <summary>
		/// Triggers go into m_RoadObjects, so the periodic sweep in UpdateRoad returns them to the
		/// pool like coins and powerups.
		/// </summary>
		private static void AddTutorialTrigger(float z, TutorialAction action) 
		{
			StepTutorial stepTutorial = Pool.PickObject("RoadTutorialTrigger", null).GetComponent<StepTutorial>();
			stepTutorial.Init(1, 0, z, action);
			m_RoadObjects.Add(stepTutorial);
		}
		
		/// <summary>
		/// Returns the name of the current DifficultLevel value.
		/// </summary>
		public static string GetDifficult() 
		{
			return m_Difficult.ToString();
		}
	}
}
