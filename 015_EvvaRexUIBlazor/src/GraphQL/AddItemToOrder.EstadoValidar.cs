/*
 * Holds the overall validation state of an AddItemToOrder result: an IsValid flag and the list of
 * inconsistencies found. Both are fixed by the constructor and exposed read-only. Equality
 * compares the flag and then the list contents item by item, rather than the list reference. The
 * hash is built from the flag and every non-null item, so equal results hash alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport.WebSockets;

#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class AddItemToOrder_AddItemToOrder_EstadoValidar_EstadoProceso
        : global::System.Object
        , global::System.IEquatable<AddItemToOrder_AddItemToOrder_EstadoValidar_EstadoProceso>
        , global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrder_AddItemToOrder_EstadoValidar_EstadoProceso
        , global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrder_AddItemToOrder_EstadoValidar
        , global::EvvaRex.UI.Blazor.GraphQL.IEstadoResult
    {
        /// <summary>
        /// Stores the list reference unchanged, with no copy. Elements are typed by the
        /// GetDetalleUbicacion inconsistency interface, so any implementing class may be stored.
        /// </summary>
        public AddItemToOrder_AddItemToOrder_EstadoValidar_EstadoProceso(global::System.Boolean isValid, global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> listaInconsistencias)
        {
            this.IsValid = isValid;
            this.ListaInconsistencias = listaInconsistencias;
        }

        public bool IsValid { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrder_AddItemToOrder_EstadoValidar_EstadoProceso? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            // An exact runtime type match is required, so a subclass instance never compares equal
            // to this class.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // The flag check runs first, and the lists are compared only when both flags agree.
            // The element-wise list comparison is done by StrawberryShake's
            // ComparisonHelper.SequenceEqual.
            return Object.Equals(IsValid, other.IsValid) && global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListaInconsistencias, other.ListaInconsistencias);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrder_AddItemToOrder_EstadoValidar_EstadoProceso)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                // Seeds with 5 and XORs in 397 times IsValid's hash, then 397 times the hash of
                // each non-null item. A null list or null items add nothing. Example: IsValid
                // false with an empty list stays at 5 ^ 0 = 5, while IsValid true gives 5 ^ 397 =
                // 392.
                var hashCode = 5;
                hashCode ^= (397 * IsValid.GetHashCode());
                if (ListaInconsistencias != null)
                {
                    foreach (var item in ListaInconsistencias)
                    {
                        if (item is not null)
                        {
                            hashCode ^= (397 * item.GetHashCode());
                        }
                    }
                }

                return hashCode;
            }
        }
    }
}
