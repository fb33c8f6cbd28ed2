// Stands in for the painting library's core, which is not in this project: a point found on a
// paintable surface, and a pool of them.
using UnityEngine;
using System.Collections.Generic;

public class P3D_Point
{
	public P3D_Paintable Paintable;

	public GameObject GameObject;

	/// <summary>The point and its surface normal, in world space.</summary>
	public Vector3 Position;

	public Vector3 Normal;

	public Vector2 UV;

	/// <summary>How far along the search the point lies, from 0 to 1.</summary>
	public float Distance01;

	private static Stack<P3D_Point> pool = new Stack<P3D_Point>();

	/// <summary>The point moved offset units out along the normal.</summary>
	public Vector3 GetPoint(float offset)
	{
		return Position + Normal * offset;
	}

	/// <summary>The surfaces here have one UV set, which every coord type reads.</summary>
	public Vector2 GetUV(P3D_CoordType coord)
	{
		return UV;
	}

	/// <summary>A pooled copy of point.</summary>
	public static P3D_Point Spawn(P3D_Point point)
	{
		var copy = pool.Count > 0 ? pool.Pop() : new P3D_Point();

		copy.Paintable  = point.Paintable;
		copy.GameObject = point.GameObject;
		copy.Position   = point.Position;
		copy.Normal     = point.Normal;
		copy.UV         = point.UV;
		copy.Distance01 = point.Distance01;

		return copy;
	}

	public static void Despawn(P3D_Point point)
	{
		if (point != null)
		{
			point.Paintable  = null;
			point.GameObject = null;

			pool.Push(point);
		}
	}

	/// <summary>Adds a pooled copy of each point to list, making the list when it is null.</summary>
	public static void SpawnPoints(ref List<P3D_Point> list, List<P3D_Point> points)
	{
		if (list == null)
		{
			list = new List<P3D_Point>();
		}

		foreach (var point in points)
		{
			list.Add(Spawn(point));
		}
	}

	/// <summary>Returns every point in list to the pool and empties it; a null list does nothing.</summary>
	public static void DespawnPoints(List<P3D_Point> list)
	{
		if (list != null)
		{
			foreach (var point in list)
			{
				Despawn(point);
			}

			list.Clear();
		}
	}
}
