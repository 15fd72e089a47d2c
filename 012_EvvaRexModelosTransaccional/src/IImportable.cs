/*
 * Import marker for an entity, carrying its import operation, whether it already exists, and a
 * Guid for the import.
 */
namespace EvvaRex.Modelos.Transaccional
{
    using System;

    using EvvaRex.Common.Enums;

    public interface IImportable
    {
        ImportOperations ImportOperation { get; set; }
    
        bool Existe { get; set; }

        Guid ImportId { get; set; }
    }
}
