// Stands in for the convex hull calculator asset (GK): nothing calls it, so it refuses.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GK
{
	public class ConvexHullCalculator
	{
		public void GenerateHull(List<Vector3> points, bool splitVerts, ref List<Vector3> verts, ref List<int> tris, ref List<Vector3> normals)
		{
			throw new NotSupportedException("convex hull calculation is not available");
		}
	}
}
