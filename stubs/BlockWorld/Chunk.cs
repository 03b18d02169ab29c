// Stands in for the block-world package's Chunk: a cube of 16 x 16 x 16 cells of the map.
/// <summary>
/// A cube of SIZE cells on each side; chunk (cx, cy, cz) holds the cells cx * SIZE to cx * SIZE + SIZE - 1
/// on x, and so on
/// </summary>
public class Chunk
{
	public const int SIZE_BITS = 4;
	public const int SIZE = 1 << SIZE_BITS;

	private BlockData[,,] blocks = new BlockData[SIZE, SIZE, SIZE];

	/// <summary>
	/// The chunk holding a world cell; the arithmetic shift rounds down, so cell -1 is in chunk -1
	/// </summary>
	public static Vector3i ToChunkPosition (Vector3i pos)
	{
		return new Vector3i (pos.x >> SIZE_BITS, pos.y >> SIZE_BITS, pos.z >> SIZE_BITS);
	}

	/// <summary>
	/// The cell's place inside its chunk, 0 to SIZE - 1 (cell -1 is local 15)
	/// </summary>
	public static Vector3i ToLocalPosition (Vector3i pos)
	{
		return new Vector3i (pos.x & (SIZE - 1), pos.y & (SIZE - 1), pos.z & (SIZE - 1));
	}

	public BlockData GetBlock (Vector3i local)
	{
		return blocks [local.x, local.y, local.z];
	}

	public void SetBlock (BlockData block, Vector3i local)
	{
		blocks [local.x, local.y, local.z] = block;
	}
}
