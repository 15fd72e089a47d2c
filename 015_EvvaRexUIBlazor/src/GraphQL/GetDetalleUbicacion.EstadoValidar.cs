/*
 * Holds three immutable result classes from the StrawberryShake client for validation data nested
 * under the GetDetalleUbicacion query. Two classes carry a single inconsistency: a description, an
 * error code and a TipoInconsistencia value. The third carries a validity flag and a list of
 * inconsistencies. Each class takes all its values through its constructor and exposes them
 * through get-only properties. Each also implements the interfaces of its own selection and of its
 * parent field, so one object can be read through either. Equality is by value and by exact
 * runtime type, and hash codes are built from the same fields that Equals compares.
 */
namespace EvvaRex.UI.Blazor.GraphQL
{
    using global::System;
    using global::System.Threading;
    using global::System.Threading.Tasks;
    using global::System.Collections.Generic;
    using global::System.Runtime.CompilerServices;
    using global::StrawberryShake;
    using global::StrawberryShake.Json;
    using global::StrawberryShake.Transport;
    using global::StrawberryShake.Transport.Http;
    using global::StrawberryShake.Razor;
    using global::StrawberryShake.Serialization;
    using global::EvvaRex.UI.Blazor.GraphQL;

#pragma warning disable 1591

    /// <summary>
    /// Implements the ListaInconsistencias interface of the Tickets path as well as its own, which
    /// lets it stand as an element of that list.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado
         : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado>
         , global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado
         , global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar_ListaInconsistencias
         , global::EvvaRex.UI.Blazor.GraphQL.IInfoEstadoCore
    {
        /// <summary>
        /// Stores the three values exactly as given with no checks. A null descripcion is kept, and
        /// the null-aware branches in Equals and GetHashCode handle it.
        /// </summary>
        public GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado(
            string descripcion,
            int errorCode,
            global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia tipo)
        {
            Descripcion = descripcion;
            ErrorCode = errorCode;
            Tipo = tipo;
        }

        public string Descripcion { get; }

        public int ErrorCode { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }

        /// <summary>
        /// Checks run in a fixed order: null gives false, the same reference gives true, and a
        /// different runtime type gives false. Because of the type check, a derived instance or the
        /// identically shaped class further down never equals this one, even with the same three
        /// values.
        /// </summary>
        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // Two null descriptions count as equal; otherwise string.Equals compares ordinally and
            // case-sensitively, so "A" and "a" differ. ErrorCode goes through object.Equals, which
            // boxes both ints and compares their values.
            return (Descripcion is null && other.Descripcion is null || Descripcion is not null && Descripcion.Equals(other.Descripcion)) &&
                object.Equals(ErrorCode, other.ErrorCode) &&
                Tipo.Equals(other.Tipo);
        }

        /// <summary>
        /// Repeats the null, reference and type guards so that the cast below cannot throw, then
        /// hands off to the typed Equals.
        /// </summary>
        public override bool Equals(object? obj)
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

            return Equals((GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        /// <summary>
        /// Starts from 5 and XORs in 397 times each field's hash. The unchecked block makes an
        /// overflowing product wrap instead of throwing. Example: with a null Descripcion and
        /// ErrorCode 1, an int hashes to its own value, so the running value becomes 5 ^ 397 = 392
        /// before Tipo is mixed in.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;

                // A null Descripcion adds nothing, which fits Equals treating two null
                // descriptions as equal.
                if (Descripcion is not null)
                {
                    hash = hash ^ (397 * Descripcion.GetHashCode());
                }

                hash = hash ^ (397 * ErrorCode.GetHashCode());

                hash = hash ^ (397 * Tipo.GetHashCode());
                return hash;
            }
        }
    }

    /// <summary>
    /// Holds a validity flag plus a list typed to the Pedidos-level ListaInconsistencias interface,
    /// so elements of any class implementing that interface can appear in it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso
         : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso>
         , global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso
         , global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar
         , global::EvvaRex.UI.Blazor.GraphQL.IEstadoResult
    {
        /// <summary>
        /// Keeps the caller's list reference rather than a copy, so Equals and GetHashCode see
        /// whatever that list holds at the time they run.
        /// </summary>
        public GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso(
            bool isValid,
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> listaInconsistencias)
        {
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }

        public bool IsValid { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // IsValid is compared by value through object.Equals. The two lists are handed to
            // StrawberryShake's ComparisonHelper.SequenceEqual, which decides list equality for
            // this type.
            return object.Equals(IsValid, other.IsValid) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(
                    ListaInconsistencias,
                    other.ListaInconsistencias);
        }

        public override bool Equals(object? obj)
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

            return Equals((GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;

                // A bool hashes to 1 for true and 0 for false. So IsValid false leaves the hash at
                // 5, while true makes it 5 ^ 397 = 392.
                hash = hash ^ (397 * IsValid.GetHashCode());

                if (ListaInconsistencias is not null)
                {
                    // Each non-null item is XORed in, and XOR ignores order. Lists holding the
                    // same items in a different order therefore hash alike, while Equals can still
                    // tell them apart. Null items and a null list add nothing.
                    foreach (var item in ListaInconsistencias)
                    {
                        if (item is not null)
                        {
                            hash = hash ^ (397 * item.GetHashCode());
                        }
                    }
                }

                return hash;
            }
        }
    }

    /// <summary>
    /// Has the same shape and rules as the first class here but implements the interfaces of the
    /// Condiciones path. The exact type check in Equals keeps instances of the two classes from
    /// comparing equal.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado
         : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado>
         , global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado
         , global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias
         , global::EvvaRex.UI.Blazor.GraphQL.IInfoEstadoCore
    {
        public GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado(
            string descripcion,
            int errorCode,
            global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia tipo)
        {
            Descripcion = descripcion;
            ErrorCode = errorCode;
            Tipo = tipo;
        }

        public string Descripcion { get; }

        public int ErrorCode { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            return (Descripcion is null && other.Descripcion is null || Descripcion is not null && Descripcion.Equals(other.Descripcion)) &&
                object.Equals(ErrorCode, other.ErrorCode) &&
                Tipo.Equals(other.Tipo);
        }

        public override bool Equals(object? obj)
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

            return Equals((GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        /// <summary>
        /// Mixes the fields exactly as the first class does, so equal values give the same number
        /// in both classes even though Equals separates them by type.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;

                if (Descripcion is not null)
                {
                    hash = hash ^ (397 * Descripcion.GetHashCode());
                }

                hash = hash ^ (397 * ErrorCode.GetHashCode());

                hash = hash ^ (397 * Tipo.GetHashCode());
                return hash;
            }
        }
    }
}
