namespace LegacySystem.IO
{
	/// <summary>
	/// base class for File extension.
	/// </summary>
	public class File
	{	
	}
}
