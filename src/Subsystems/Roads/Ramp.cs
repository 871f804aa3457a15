/*
 * An obstacle whose surface height changes linearly with z across its bounds. GetRect reports that
 * height for a given z, and the gizmo draws the matching wedge.
 */
using UnityEngine;

namespace Subsystems.Roads
{
	public class Ramp : RoadObstacle
	{
		public override float GetY(float z)
		{
			// A line through the bounds centre with slope extents.y / extents.z. With a centre y
			// of 1, extents y of 1 and z of 4, the far face at centre z + 4 gets height 2.
			float slope = bounds.extents.y/bounds.extents.z;
			float yo	= bounds.center.y;
			float zo	= bounds.center.z;

			float y = slope*(z - zo) + yo;
			return y;
		}
		
		public override Rect GetRect(float z)
		{
			// The base rect is taken at z 0, and only its height is replaced by the ramp height at
			// z.
			Rect rect = base.GetRect(0);

			return new Rect(rect.x, rect.y, rect.width, GetY (z));
		}

		public override void OnDrawGizmos()
		{
			Vector3 center	= bounds.center;
			float x			= center.x;
			float y			= center.y;
			float z			= center.z;
			
			float xs		= bounds.size.x/2f;
			float ys		= bounds.size.y/2f;
			float zs		= bounds.size.z/2f;
			
			// The bottom four corners plus the top edge at the +z end, so the lines outline a
			// wedge rising toward +z.
			Vector3 p000	= new Vector3(x-xs, y-ys, z-zs);
			Vector3 p100	= new Vector3(x+xs, y-ys, z-zs);
			Vector3 p001	= new Vector3(x-xs, y-ys, z+zs);
			Vector3 p101	= new Vector3(x+xs, y-ys, z+zs);
			Vector3 p011	= new Vector3(x-xs, y+ys, z+zs);
			Vector3 p111	= new Vector3(x+xs, y+ys, z+zs);
			
			Gizmos.color	= Color.yellow;
			
			Gizmos.DrawLine(p000, p100);
			Gizmos.DrawLine(p001, p101);
			Gizmos.DrawLine(p000, p001);
			Gizmos.DrawLine(p100, p101);
			
			Gizmos.DrawLine(p001, p011);
			Gizmos.DrawLine(p101, p111);
			Gizmos.DrawLine(p011, p111);
			Gizmos.DrawLine(p000, p011);
			Gizmos.DrawLine(p100, p111);
		}
	}
}
