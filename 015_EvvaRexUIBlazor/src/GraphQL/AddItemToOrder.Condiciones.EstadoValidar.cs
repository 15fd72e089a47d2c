/*
 * Holds the validation state of a condition item in an AddItemToOrder result: a validity flag plus
 * the list of inconsistencies found. Both values are fixed by the constructor and exposed through
 * get-only properties. Equals and GetHashCode look at the contents of the list rather than its
 * reference. As a result, two results built from separately created but equal items compare equal
 * and hash alike.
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
    public class AddItemToOrder_AddItemToOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso
        : global::System.Object
        , global::System.IEquatable<AddItemToOrder_AddItemToOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso>
        , global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrder_AddItemToOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso
        , global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrder_AddItemToOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar
        , global::EvvaRex.UI.Blazor.GraphQL.IEstadoResult
    {
        /// <summary>
        /// The list reference is stored as given, with no copy made. Its element type is the
        /// GetDetalleUbicacion inconsistency interface, so any implementation of that interface may
        /// appear in it.
        /// </summary>
        public AddItemToOrder_AddItemToOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso(global::System.Boolean isValid, global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> listaInconsistencias)
        {
            this.IsValid = isValid;
            this.ListaInconsistencias = listaInconsistencias;
        }

        public bool IsValid { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrder_AddItemToOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            // An exact runtime type match is needed, so a subclass instance is never equal to an
            // instance of this class.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // IsValid is compared first, and the list is walked only when both flags agree. The
            // element-wise comparison of the two lists is handed to StrawberryShake's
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

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrder_AddItemToOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                // Seeds with 5, XORs in 397 times IsValid's hash, then XORs in 397 times the hash
                // of each non-null item. Null items and a null list add nothing. Example: IsValid
                // true with an empty list gives 5 ^ 397 = 392, while IsValid false gives 5 ^ 0 =
                // 5.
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
