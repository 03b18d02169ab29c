// Stands in for the block-world package's Block, BlockData and BlockDirection: a kind of block
// (loaded from Resources/BlockSet.json) and the block stored in a cell.
using System;

/// <summary>
/// A kind of block
/// </summary>
[Serializable]
public class Block
{
	public string name;
	public int blockID;
	/// <summary>
	/// Swings times the tool multiplier needed to break it
	/// </summary>
	public float durability;
	/// <summary>
	/// "Cube", or "Cross" for plants drawn as two crossed quads
	/// </summary>
	public string shape = "Cube";

	public string GetName ()
	{
		return name;
	}

	/// <summary>
	/// The block category of its name (BlockTypes.BLOCKTYPE)
	/// </summary>
	public int GetBlockType ()
	{
		return BlockTypes.Blocks.GetBlockType (name);
	}
}

/// <summary>
/// The horizontal direction a placed block faces
/// </summary>
public enum BlockDirection
{
	Z_PLUS,
	X_PLUS,
	Z_MINUS,
	X_MINUS
}

/// <summary>
/// The block in a cell and its direction; the default value is an empty cell
/// </summary>
public struct BlockData
{
	public Block block;
	public BlockDirection direction;

	public BlockData (Block block)
	{
		this.block = block;
		direction = BlockDirection.Z_PLUS;
	}

	public void SetDirection (BlockDirection direction)
	{
		this.direction = direction;
	}

	public bool IsEmpty ()
	{
		return block == null;
	}

	public bool IsCross ()
	{
		return block != null && block.shape == "Cross";
	}
}
