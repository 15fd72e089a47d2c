/*
 * Holds the validation result for a ticket in an order's document info as an immutable value: a
 * validity flag and a list of inconsistencies. Its equality and hashing follow the same rules as
 * the detail-level result. The flag and the list are compared by value, and the hash mixes the
 * flag with each non-null item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetOrderById_GetOrderById_DocInfo_Tickets_EstadoValidar_EstadoProceso : global::System.IEquatable<GetOrderById_GetOrderById_DocInfo_Tickets_EstadoValidar_EstadoProceso>, IGetOrderById_GetOrderById_DocInfo_Tickets_EstadoValidar_EstadoProceso, IGetOrderById_GetOrderById_DocInfo_Tickets_EstadoValidar, IEstadoResult
    {
        /// <summary>
        /// The list argument is kept by reference, not copied, and is not checked for null.
        /// </summary>
        public GetOrderById_GetOrderById_DocInfo_Tickets_EstadoValidar_EstadoProceso(
            bool isValid,
            IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> listaInconsistencias)
        {
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }

        public bool IsValid { get; }

        public IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

        /// <summary>
        /// Null, identity and exact-type checks run before any field comparison, so a derived-class
        /// instance never equals this one.
        /// </summary>
        public virtual bool Equals(GetOrderById_GetOrderById_DocInfo_Tickets_EstadoValidar_EstadoProceso? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // The list comparison is delegated to the library's sequence helper and runs only when
            // both flags agree.
            return
                IsValid.Equals(other.IsValid) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListaInconsistencias, other.ListaInconsistencias);
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((GetOrderById_GetOrderById_DocInfo_Tickets_EstadoValidar_EstadoProceso)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Only non-null items change the hash. Example: IsValid false with an empty list
                // returns 5, while IsValid true with a null list returns 5 ^ 397 = 392. XOR makes
                // the item order irrelevant to the result.
                var hash = 5;
                hash ^= 397 * IsValid.GetHashCode();
                if (ListaInconsistencias is not null)
                {
                    foreach (var item in ListaInconsistencias)
                    {
                        if (item is not null)
                        {
                            hash ^= 397 * item.GetHashCode();
                        }
                    }
                }

                return hash;
            }
        }
    }
}
