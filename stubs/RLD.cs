// Stands in for the runtime level design asset (RLD): prefab libraries kept in memory.
using System.Collections.Generic;
using UnityEngine;

namespace RLD
{
	public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>, new()
	{
		static T inst;
		// made on first use
		public static T Get => inst ??= new T();
	}

	public class RTPrefab
	{
		public GameObject UnityPrefab;
		public Texture2D PreviewTexture;
		public Sprite PreviewSprite;
	}

	public class RTPrefabLib
	{
		public string Name;
		public List<RTPrefab> prefabs = new List<RTPrefab>();
		public void Add(RTPrefab p) => prefabs.Add(p);
	}

	public class RTPrefabLibDb : MonoSingleton<RTPrefabLibDb>
	{
		public List<RTPrefabLib> libs = new List<RTPrefabLib>();
		// selects Lib
		public int _LibIndex;
		public int NumLibs => libs.Count;
		public RTPrefabLib Lib => _LibIndex >= 0 && _LibIndex < libs.Count ? libs[_LibIndex] : null;

		// adds a library; the selection does not move
		public RTPrefabLib CreateLib(string name)
		{
			RTPrefabLib l = new RTPrefabLib { Name = name };
			libs.Add(l);
			return l;
		}
	}
}
