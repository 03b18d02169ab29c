// Stands in for the block-world package's Map: the block world, stored in chunks made as
// blocks are set (no meshes or light here).
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The block world
/// </summary>
public class Map : MonoBehaviour
{
	/// <summary>
	/// The block set, given by the scene
	/// </summary>
	public BlockSet blockSet;
	private Dictionary<Vector3i, Chunk> chunks = new Dictionary<Vector3i, Chunk> ();

	public BlockSet GetBlockSet ()
	{
		return blockSet;
	}

	/// <summary>
	/// Gets a chunk by its chunk position (Chunk.ToChunkPosition)
	/// </summary>
	/// <returns>The chunk, or null when no block was ever set in it.</returns>
	public Chunk GetChunk (Vector3i chunkPos)
	{
		Chunk chunk;
		chunks.TryGetValue (chunkPos, out chunk);
		return chunk;
	}

	/// <summary>
	/// Gets the block in a world cell, empty where there is no chunk
	/// </summary>
	public BlockData GetBlock (Vector3i pos)
	{
		Chunk chunk = GetChunk (Chunk.ToChunkPosition (pos));
		if (chunk == null)
			return new BlockData ();
		return chunk.GetBlock (Chunk.ToLocalPosition (pos));
	}

	/// <summary>
	/// Stores a block in a world cell (an empty BlockData clears it); there is no mesh or light to rebuild
	/// </summary>
	public void SetBlockAndRecompute (BlockData block, Vector3i pos)
	{
		Vector3i chunkPos = Chunk.ToChunkPosition (pos);
		Chunk chunk = GetChunk (chunkPos);
		if (chunk == null) {
			chunk = new Chunk ();
			chunks [chunkPos] = chunk;
		}
		chunk.SetBlock (block, Chunk.ToLocalPosition (pos));
	}
}
