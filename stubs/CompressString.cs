// Stands in for the string compression helper: UTF-8 text, GZip, then Base64, and back.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace CompressString
{
	public static class StringCompressor
	{
		public static string CompressString(string text)
		{
			MemoryStream m = new MemoryStream();
			using (GZipStream z = new GZipStream(m, CompressionMode.Compress))
				z.Write(Encoding.UTF8.GetBytes(text));
			return Convert.ToBase64String(m.ToArray());
		}

		public static string DecompressString(string compressedText)
		{
			MemoryStream o = new MemoryStream();
			using (GZipStream z = new GZipStream(new MemoryStream(Convert.FromBase64String(compressedText)), CompressionMode.Decompress))
				z.CopyTo(o);
			return Encoding.UTF8.GetString(o.ToArray());
		}
	}
}
