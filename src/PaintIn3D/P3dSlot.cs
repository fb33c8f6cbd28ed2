/*
 * Pairs a material index with a texture property name, so that a slot can fetch that material or
 * its texture from a game object; the == and != operators compare both fields.
 */
using UnityEngine;

namespace PaintIn3D
{
	[System.Serializable]
	public struct P3dSlot
	{
		public int Index;
		
		public string Name;

		public P3dSlot(int newIndex, string newName)
		{
			Index = newIndex;
			Name  = newName;
		}
		
		public Material FindMaterial(GameObject gameObject)
		{
			return P3D_Helper.GetMaterial(gameObject, Index);
		}

		public Texture FindTexture(GameObject gameObject)
		{
			// Returns null when no material is found at Index, otherwise the texture bound to the
			// property Name.
			var material = P3D_Helper.GetMaterial(gameObject, Index);

			if (material != null)
			{
				return material.GetTexture(Name);
			}

			return null;
		}

		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}

		public override int GetHashCode()
		{
			return Index.GetHashCode() ^ Name.GetHashCode();
		}

		public static bool operator ==(P3dSlot a, P3dSlot b)
		{
			return a.Index == b.Index && a.Name == b.Name;
		}

		public static bool operator !=(P3dSlot a, P3dSlot b)
		{
			return a.Index != b.Index || a.Name != b.Name;
		}
	}
}
