/*
 * Carries a validation result for an order's detail as an immutable value: whether it is valid,
 * plus the list of inconsistencies found. Equals compares the flag and then the two lists using
 * the library's sequence helper. GetHashCode folds in the flag and every non-null list item, so
 * objects built from equal data hash alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetOrderById_GetOrderById_Detalle_EstadoValidar_EstadoProceso : global::System.IEquatable<GetOrderById_GetOrderById_Detalle_EstadoValidar_EstadoProceso>, IGetOrderById_GetOrderById_Detalle_EstadoValidar_EstadoProceso, IGetOrderById_GetOrderById_Detalle_EstadoValidar, IEstadoResult
    {
        /// <summary>
        /// Keeps the list reference exactly as passed in; no copy is made here, and a null list is
        /// stored without complaint.
        /// </summary>
        public GetOrderById_GetOrderById_Detalle_EstadoValidar_EstadoProceso(
            bool isValid,
            IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> listaInconsistencias)
        {
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }

        public bool IsValid { get; }

        public IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

        public virtual bool Equals(GetOrderById_GetOrderById_Detalle_EstadoValidar_EstadoProceso? other)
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

            // The flag is checked first, so a mismatch there skips the list comparison entirely.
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

            return Equals((GetOrderById_GetOrderById_Detalle_EstadoValidar_EstadoProceso)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // A null list and an empty list both leave only the flag's term. Example: IsValid
                // true, with no items, gives 5 ^ 397 = 392, while IsValid false stays at 5. Null
                // items are skipped, and because XOR ignores order, the same items in any order
                // give the same hash.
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
