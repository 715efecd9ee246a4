/*
 * States of DXF reading: Neutral, then a Read and a Complete value per section.
 */
namespace SYRALIO
{
	/// <summary>
	/// DXF読込みの状態
	/// </summary>
	public enum StatusEnum
	{
		Neutral,
		ReadHeader,
		CompleteHeader,
		ReadClasses,
		CompleteClasses,
		ReadTables,
		CompleteTables,
		ReadBlocks,
		CompleteBlocks,
		ReadEntities,
		CompleteEntities,
		ReadObjects,
		CompleteObjects
	}
}
