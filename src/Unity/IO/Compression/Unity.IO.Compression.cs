/*
 * Whether a stream compresses or decompresses, plus the three compressed block kinds.
 */
namespace Unity.IO.Compression
{
	public enum CompressionMode
	{
		Decompress,
		Compress
	}
	internal enum BlockType
	{
		Uncompressed,
		Static,
		Dynamic
	}
}
