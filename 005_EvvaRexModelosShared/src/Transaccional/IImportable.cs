/*
 * Marks an importable record with its import operation, whether it already exists, and an import
 * id.
 */
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
	using EvvaRex.Modelos.Shared.Enums;

	public interface IImportable  
	{ 
		ImportOperations ImportOperation { get; set; }
		bool Existe { get; set; }
		Guid ImportId { get; set; }
	}
}
