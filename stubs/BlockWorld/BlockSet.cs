// Stands in for the block-world package's BlockSet: the data asset listing the blocks
// (Resources/BlockSet.json).
using UnityEngine;

/// <summary>
/// The blocks of the world
/// </summary>
public class BlockSet : ScriptableObject
{
	public Block[] blocks;

	/// <summary>
	/// Gets the block with this id
	/// </summary>
	/// <returns>The block, or null when none has this id.</returns>
	public Block GetBlockByID (int id)
	{
		foreach (Block block in blocks) {
			if (block.blockID == id)
				return block;
		}
		return null;
	}
}
