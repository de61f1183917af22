// Stand-in for the Unity engine's Resources and TextAsset (UnityEngine): Load answers a prefab the host registered
// (Engine.RegisterPrefab) or a TextAsset read from the data folder (Engine.DataPath, any file extension).
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public sealed class Resources
	{
		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (systemTypeInstance.IsAssignableFrom(typeof(GameObject)))
			{
				GameObject prefab = Engine.FindPrefab(path);
				if ((object)prefab != null)
					return prefab;
			}
			if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
			{
				TextAsset text = TextAsset.FromData(path);
				if ((object)text != null)
					return text;
			}
			return null;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op._isDone = true;
			return op;
		}
	}

	public class TextAsset : Object
	{
		byte[] _bytes = new byte[0];

		public string text { get { return Encoding.UTF8.GetString(StripBom(_bytes)); } }

		public TextAsset()
		{
		}

		public TextAsset(string text)
		{
			_bytes = Encoding.UTF8.GetBytes(text ?? "");
		}

		public TextAsset(byte[] bytes, string name)
		{
			_bytes = bytes;
			this.name = name;
		}

		static byte[] StripBom(byte[] b)
		{
			if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF)
				return b.AsSpan(3).ToArray();
			return b;
		}

		// The file "<DataPath>/<path>.<any extension>" (or the exact path) as a TextAsset, or null.
		internal static TextAsset FromData(string path)
		{
			string full = Path.Combine(Engine.DataPath, path.Replace('/', Path.DirectorySeparatorChar));
			string dir = Path.GetDirectoryName(full);
			string file = Path.GetFileName(full);
			if (!Directory.Exists(dir))
				return null;
			string found = null;
			if (File.Exists(full))
				found = full;
			else
			{
				foreach (string candidate in Directory.GetFiles(dir, file + ".*"))
				{
					if (Path.GetFileNameWithoutExtension(candidate) == file && !candidate.EndsWith(".meta"))
					{
						found = candidate;
						break;
					}
				}
			}
			if (found == null)
				return null;
			return new TextAsset(File.ReadAllBytes(found), Path.GetFileNameWithoutExtension(found));
		}

		public override string ToString()
		{
			return text;
		}
	}
}
