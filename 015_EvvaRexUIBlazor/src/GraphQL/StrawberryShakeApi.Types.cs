/*
 * Holds GraphQL response data for the GetCatalogoItems and AgregarPedidoUbicacion operations as
 * immutable objects whose constructors copy each argument into a get-only property without checks.
 * Each class implements its own interface, the interface of the parent field it fills and a shared
 * one such as IEstadoResult or IDocModelCore, so one instance can be handed out wherever any of
 * those types is expected. Nested values and list items are typed by interfaces, several named
 * after GetDetalleUbicacion, so the objects behind them supply their own equality. Every class
 * pairs null, reference and exact-type checks and a field-by-field comparison with an XOR-based
 * hash over the same fields.
 */
using StrawberryShake;
using StrawberryShake.Serialization;
using System;

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Validation outcome for the Condiciones field of GetCatalogoItems: a validity flag plus the
    /// inconsistencies found. Implementing both the parent-field interface and IEstadoResult lets
    /// the same object serve code typed against either.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar_EstadoProceso
        : global::System.IEquatable<GetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar_EstadoProceso>
        , IGetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar_EstadoProceso
        , IGetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar
        , IEstadoResult
    {
        /// <summary>
        /// Both arguments are stored as given; a null list stays null, and Equals and GetHashCode
        /// below are written to tolerate that.
        /// </summary>
        public GetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar_EstadoProceso(bool isValid, global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> listaInconsistencias)
        {
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }
        
        public bool IsValid { get; }

        /// <summary>
        /// Items are typed by the IGetDetalleUbicacion inconsistency interface, so their equality
        /// and hash come from whatever class implements it at run time.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

        /// <summary>
        /// Returns true only for a non-null instance of exactly this runtime type whose flag and
        /// list contents match; the steps run cheapest first.
        /// </summary>
        public virtual global::System.Boolean Equals(GetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar_EstadoProceso other)
        {
            // With no operator overload in this class, == here is a reference comparison with
            // null, so it cannot recurse into Equals.
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The exact-type test means an instance of a derived class never equals a base
            // instance, which keeps a.Equals(b) and b.Equals(a) in agreement.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // IsValid goes through Object.Equals, which boxes both bools and compares values; the
            // lists go through the StrawberryShake comparison helper, so two separate list
            // instances can still compare equal by content.
            return
                global::System.Object.Equals(IsValid, other.IsValid) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>(ListaInconsistencias, other.ListaInconsistencias);
        }

        /// <summary>
        /// Repeats the guards for an arbitrary object; once GetType matches, the cast on the last
        /// line cannot throw.
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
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

            return Equals((GetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar_EstadoProceso)obj);
        }

        /// <summary>
        /// Starts from 5 and XORs in 397 times the hash of each field that is present, so objects
        /// equal under Equals always get the same number.
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            // Multiplying by 397 can exceed int.MaxValue; unchecked makes it wrap instead of
            // throwing in a checked build. For example 397 × 10,000,000 = 3,970,000,000 wraps to
            // -324,967,296.
            unchecked
            {
                int hashCode = 5;
                // Worked example: true.GetHashCode() is 1, so the hash becomes 5 ^ 397 = 392;
                // false hashes to 0 and leaves it at 5.
                hashCode ^= 397 * IsValid.GetHashCode();
                // A null list adds nothing, so it hashes the same as an empty list.
                if (ListaInconsistencias is not null)
                {
                    // XOR ignores order, so reordering the items leaves the hash unchanged, and
                    // two equal items cancel each other (x ^ x = 0); Equals still decides whether
                    // such objects match.
                    foreach (var item in ListaInconsistencias)
                    {
                        // Null entries are skipped rather than dereferenced.
                        if (item is not null)
                        {
                            hashCode ^= 397 * item.GetHashCode();
                        }
                    }
                }
                return hashCode;
            }
        }
    }
}

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Same validation shape as the Condiciones variant above, but for the TodasLasCondiciones
    /// field; the two classes share no base, so an instance of one never equals an instance of the
    /// other.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class GetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_EstadoValidar_EstadoProceso
        : global::System.IEquatable<GetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_EstadoValidar_EstadoProceso>
        , IGetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_EstadoValidar_EstadoProceso
        , IGetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_EstadoValidar
        , IEstadoResult
    {
        /// <summary>
        /// Stores the flag and list unchanged, null included.
        /// </summary>
        public GetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_EstadoValidar_EstadoProceso(bool isValid, global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> listaInconsistencias)
        {
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }
        
        public bool IsValid { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

        /// <summary>
        /// Same order of checks as the other validation classes: null, same reference, exact
        /// runtime type, then the field comparison.
        /// </summary>
        public virtual global::System.Boolean Equals(GetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_EstadoValidar_EstadoProceso other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Because GetType must match exactly, this class is also never equal to the
            // Condiciones class even when every field matches.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // The flag is compared by value and the inconsistency list by content through the
            // library helper.
            return
                global::System.Object.Equals(IsValid, other.IsValid) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>(ListaInconsistencias, other.ListaInconsistencias);
        }

        /// <summary>
        /// Object overload that reuses the typed Equals after the type test makes the cast safe
        /// from InvalidCastException.
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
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

            return Equals((GetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_EstadoValidar_EstadoProceso)obj);
        }

        /// <summary>
        /// Hash built from the flag and each non-null list item, each multiplied by 397 and XORed
        /// onto a seed of 5; with a false flag and an empty or null list the result is 5.
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                int hashCode = 5;
                hashCode ^= 397 * IsValid.GetHashCode();
                if (ListaInconsistencias is not null)
                {
                    foreach (var item in ListaInconsistencias)
                    {
                        if (item is not null)
                        {
                            hashCode ^= 397 * item.GetHashCode();
                        }
                    }
                }
                return hashCode;
            }
        }
    }
}

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// One inconsistency reported inside the Condiciones validation of GetCatalogoItems, carrying a
    /// description, a numeric code and a TipoInconsistencia; it also implements IInfoEstadoCore for
    /// code that handles such entries generically.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class GetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar_ListaInconsistencias_InfoEstado
        : global::System.IEquatable<GetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar_ListaInconsistencias_InfoEstado>
        , IGetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar_ListaInconsistencias_InfoEstado
        , IGetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar_ListaInconsistencias
        , IInfoEstadoCore
    {
        /// <summary>
        /// Values are stored as given; descripcion may arrive null and is handled by the null
        /// checks in Equals and GetHashCode.
        /// </summary>
        public GetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar_ListaInconsistencias_InfoEstado(string descripcion, int errorCode, global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia tipo)
        {
            Descripcion = descripcion;
            ErrorCode = errorCode;
            Tipo = tipo;
        }
        
        /// <summary>
        /// Obtiene o establece la descripción de la causa por la que no se valida el Estado.
        /// </summary>
        public string Descripcion { get; }

        /// <summary>
        /// Obtiene o establece el código de error.
        /// </summary>
        public int ErrorCode { get; }

        /// <summary>
        /// Indica el tipo de inconsistencia.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }

        /// <summary>
        /// Equal only when the other object has this exact type and the description, code and type
        /// all match.
        /// </summary>
        public virtual global::System.Boolean Equals(GetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar_ListaInconsistencias_InfoEstado other)
        {
            if (other == null)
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

            // Two null descriptions count as equal; otherwise string.Equals compares ordinally and
            // case-sensitively, so "Error" and "error" differ, and a non-null description never
            // equals a null one. ErrorCode is compared by value after boxing, and Tipo by its enum
            // value.
            return
                (Descripcion == null && other.Descripcion == null || Descripcion is not null && Descripcion.Equals(other.Descripcion)) &&
                global::System.Object.Equals(ErrorCode, other.ErrorCode) &&
                Tipo.Equals(other.Tipo);
        }

        /// <summary>
        /// Object overload; after the null, reference and type checks it hands off to the typed
        /// Equals.
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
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

            return Equals((GetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        /// <summary>
        /// Hashes the same three fields Equals compares, keeping equal objects on equal hashes.
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                int hashCode = 5;
                // A null description contributes nothing, so it hashes the same as leaving the
                // field out.
                if (Descripcion is not null)
                {
                    hashCode ^= 397 * Descripcion.GetHashCode();
                }
                // int.GetHashCode returns the value itself: ErrorCode 0 adds 397 × 0 = 0 and
                // leaves the hash unchanged, while ErrorCode 2 XORs in 794.
                hashCode ^= 397 * ErrorCode.GetHashCode();
                // The enum hash follows its underlying value, so equal Tipo values always
                // contribute the same amount.
                hashCode ^= 397 * Tipo.GetHashCode();
                return hashCode;
            }
        }
    }
}

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Inconsistency entry for the TodasLasCondiciones validation, with the same fields and
    /// equality as the Condiciones entry above but a separate type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class GetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_EstadoValidar_ListaInconsistencias_InfoEstado
        : global::System.IEquatable<GetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_EstadoValidar_ListaInconsistencias_InfoEstado>
        , IGetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_EstadoValidar_ListaInconsistencias_InfoEstado
        , IGetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_EstadoValidar_ListaInconsistencias
        , IInfoEstadoCore
    {
        /// <summary>
        /// Stores description, code and type without validation.
        /// </summary>
        public GetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_EstadoValidar_ListaInconsistencias_InfoEstado(string descripcion, int errorCode, global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia tipo)
        {
            Descripcion = descripcion;
            ErrorCode = errorCode;
            Tipo = tipo;
        }
        
        /// <summary>
        /// Obtiene o establece la descripción de la causa por la que no se valida el Estado.
        /// </summary>
        public string Descripcion { get; }

        /// <summary>
        /// Obtiene o establece el código de error.
        /// </summary>
        public int ErrorCode { get; }

        /// <summary>
        /// Indica el tipo de inconsistencia.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }

        /// <summary>
        /// Typed equality: null, reference and exact-type checks first, then the fields.
        /// </summary>
        public virtual global::System.Boolean Equals(GetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_EstadoValidar_ListaInconsistencias_InfoEstado other)
        {
            if (other == null)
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

            // Description: null matches only null, otherwise an ordinal, case-sensitive match;
            // code and type are compared by value.
            return
                (Descripcion == null && other.Descripcion == null || Descripcion is not null && Descripcion.Equals(other.Descripcion)) &&
                global::System.Object.Equals(ErrorCode, other.ErrorCode) &&
                Tipo.Equals(other.Tipo);
        }

        /// <summary>
        /// Object overload delegating to the typed comparison once the runtime type matches.
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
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

            return Equals((GetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        /// <summary>
        /// Seed 5, then 397 × hash for the description when present, the code and the type, each
        /// XORed in.
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                int hashCode = 5;
                if (Descripcion is not null)
                {
                    hashCode ^= 397 * Descripcion.GetHashCode();
                }
                hashCode ^= 397 * ErrorCode.GetHashCode();
                hashCode ^= 397 * Tipo.GetHashCode();
                return hashCode;
            }
        }
    }
}

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Top-level result object of the AgregarPedidoUbicacion operation, wrapping the single
    /// returned field.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AgregarPedidoUbicacionResult
        : global::System.IEquatable<AgregarPedidoUbicacionResult>
        , IAgregarPedidoUbicacionResult
    {
        /// <summary>
        /// The field is stored as given and may be null.
        /// </summary>
        public AgregarPedidoUbicacionResult(global::EvvaRex.UI.Blazor.GraphQL.IAgregarPedidoUbicacion_AgregarPedidoUbicacion agregarPedidoUbicacion)
        {
            AgregarPedidoUbicacion = agregarPedidoUbicacion;
        }
        
        /// <summary>
        /// Agrega un Detalle de Pedido a la Ubicacion Pedido
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IAgregarPedidoUbicacion_AgregarPedidoUbicacion AgregarPedidoUbicacion { get; }

        /// <summary>
        /// Equality reduces to equality of the single wrapped field once the null, reference and
        /// type checks pass.
        /// </summary>
        public virtual global::System.Boolean Equals(AgregarPedidoUbicacionResult other)
        {
            if (other == null)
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

            // Both null counts as equal; otherwise the wrapped object's own Equals decides, so the
            // result depends on the class behind the interface, such as the DocModel class below.
            return
                AgregarPedidoUbicacion is null && other.AgregarPedidoUbicacion is null ||
                AgregarPedidoUbicacion is not null && AgregarPedidoUbicacion.Equals(other.AgregarPedidoUbicacion);
        }

        /// <summary>
        /// Object overload: null, reference and exact-type checks, then the typed comparison.
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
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

            return Equals((AgregarPedidoUbicacionResult)obj);
        }

        /// <summary>
        /// With a null field the hash stays at the seed 5; otherwise it is 5 ^ (397 × the field's
        /// hash).
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                int hashCode = 5;
                if (AgregarPedidoUbicacion is not null)
                {
                    hashCode ^= 397 * AgregarPedidoUbicacion.GetHashCode();
                }
                return hashCode;
            }
        }
    }
}

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Document returned by AgregarPedidoUbicacion: identifiers, module, validity, nested status,
    /// info and header objects, and two lists. Implementing
    /// IAgregarPedidoUbicacion_AgregarPedidoUbicacion and IDocModelCore lets it fill the
    /// operation's result field and be read through the shared document interface.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocModel
        : global::System.IEquatable<AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocModel>
        , IAgregarPedidoUbicacion_AgregarPedidoUbicacion_DocModel
        , IAgregarPedidoUbicacion_AgregarPedidoUbicacion
        , IDocModelCore
    {
        /// <summary>
        /// All ten arguments are assigned in order with no validation; reference-typed ones may be
        /// null, and the nested objects and lists are kept as the same instances that were passed
        /// in.
        /// </summary>
        public AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocModel(string idDoc, int idUbicacion, decimal personId, global::EvvaRex.UI.Blazor.GraphQL.Modules module, bool isValid, global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar estadoValidar, global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo docInfo, global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux encAux, global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja> movimientoCaja, global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle> detalle)
        {
            IdDoc = idDoc;
            IdUbicacion = idUbicacion;
            PersonId = personId;
            Module = module;
            IsValid = isValid;
            EstadoValidar = estadoValidar;
            DocInfo = docInfo;
            EncAux = encAux;
            MovimientoCaja = movimientoCaja;
            Detalle = detalle;
        }
        
        /// <summary>
        /// Obtiene el ID identificador del Doc
        /// </summary>
        public string IdDoc { get; }

        /// <summary>
        /// Obtiene el ID identificador de la ubicacion
        /// </summary>
        public int IdUbicacion { get; }

        /// <summary>
        /// Obtiene Id identificador del personal del pedido
        /// </summary>
        public decimal PersonId { get; }

        /// <summary>
        /// Module is an enum, so it is compared and hashed by its underlying value below.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.Modules Module { get; }

        /// <summary>
        /// Devuelve un indicador de si el proceso es válido
        /// </summary>
        public bool IsValid { get; }

        /// <summary>
        /// Valida el Estado del Pedido
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar EstadoValidar { get; }

        /// <summary>
        /// Obtiene la información del Pedido
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo DocInfo { get; }

        /// <summary>
        /// Obtiene el Encabezado del Pedido
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux EncAux { get; }

        /// <summary>
        /// Movimiento de Caja
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja> MovimientoCaja { get; }

        /// <summary>
        /// Obtiene los detalles de la ubicacion
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle> Detalle { get; }

        /// <summary>
        /// Equal only when every one of the ten fields matches; the &amp;&amp; chain stops at the
        /// first mismatch.
        /// </summary>
        public virtual global::System.Boolean Equals(AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocModel other)
        {
            if (other == null)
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

            // IdDoc uses the ordinal null-aware string test, and the numeric, enum and flag fields
            // are compared by value; PersonId is a decimal, so 1.0m and 1.00m compare equal. The
            // three nested objects use their own Equals, with both-null counted as equal, and the
            // two lists are compared by content through the helper.
            return
                (IdDoc == null && other.IdDoc == null || IdDoc is not null && IdDoc.Equals(other.IdDoc)) &&
                global::System.Object.Equals(IdUbicacion, other.IdUbicacion) &&
                global::System.Object.Equals(PersonId, other.PersonId) &&
                Module.Equals(other.Module) &&
                global::System.Object.Equals(IsValid, other.IsValid) &&
                (EstadoValidar == null && other.EstadoValidar == null || EstadoValidar is not null && EstadoValidar.Equals(other.EstadoValidar)) &&
                (DocInfo == null && other.DocInfo == null || DocInfo is not null && DocInfo.Equals(other.DocInfo)) &&
                (EncAux == null && other.EncAux == null || EncAux is not null && EncAux.Equals(other.EncAux)) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja>(MovimientoCaja, other.MovimientoCaja) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle>(Detalle, other.Detalle);
        }

        /// <summary>
        /// Object overload with the usual guards before delegating to the typed Equals.
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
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

            return Equals((AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocModel)obj);
        }

        /// <summary>
        /// Folds every field into one hash with the same 5 seed and 397 multiplier, skipping nulls,
        /// so values Equals treats as equal produce the same hash.
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                int hashCode = 5;
                if (IdDoc is not null)
                {
                    hashCode ^= 397 * IdDoc.GetHashCode();
                }
                hashCode ^= 397 * IdUbicacion.GetHashCode();
                // decimal.GetHashCode gives numerically equal values the same hash, so 1.0m and
                // 1.00m, which Equals treats as equal, also hash alike.
                hashCode ^= 397 * PersonId.GetHashCode();
                hashCode ^= 397 * Module.GetHashCode();
                hashCode ^= 397 * IsValid.GetHashCode();
                // Nested objects are hashed only when present; a null one leaves the hash
                // untouched.
                if (EstadoValidar is not null)
                {
                    hashCode ^= 397 * EstadoValidar.GetHashCode();
                }
                if (DocInfo is not null)
                {
                    hashCode ^= 397 * DocInfo.GetHashCode();
                }
                if (EncAux is not null)
                {
                    hashCode ^= 397 * EncAux.GetHashCode();
                }
                // Both lists feed the same accumulator with the same multiplier, so the hash
                // records neither item order nor which list an item came from.
                if (MovimientoCaja is not null)
                {
                    foreach (var item in MovimientoCaja)
                    {
                        if (item is not null)
                        {
                            hashCode ^= 397 * item.GetHashCode();
                        }
                    }
                }
                // The Detalle items are folded in the same way, skipping null entries.
                if (Detalle is not null)
                {
                    foreach (var item in Detalle)
                    {
                        if (item is not null)
                        {
                            hashCode ^= 397 * item.GetHashCode();
                        }
                    }
                }
                return hashCode;
            }
        }
    }
}

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Validation outcome nested in the AgregarPedidoUbicacion document: a validity flag and the
    /// inconsistency list, exposed through IEstadoResult as well as the operation's own interfaces.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AgregarPedidoUbicacion_AgregarPedidoUbicacion_EstadoValidar_EstadoProceso
        : global::System.IEquatable<AgregarPedidoUbicacion_AgregarPedidoUbicacion_EstadoValidar_EstadoProceso>
        , IAgregarPedidoUbicacion_AgregarPedidoUbicacion_EstadoValidar_EstadoProceso
        , IAgregarPedidoUbicacion_AgregarPedidoUbicacion_EstadoValidar
        , IEstadoResult
    {
        /// <summary>
        /// Stores the flag and the list unchanged.
        /// </summary>
        public AgregarPedidoUbicacion_AgregarPedidoUbicacion_EstadoValidar_EstadoProceso(bool isValid, global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> listaInconsistencias)
        {
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }
        
        public bool IsValid { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

        /// <summary>
        /// Same comparison as the GetCatalogoItems validation classes, but a separate type, so an
        /// instance of this class never equals one of those.
        /// </summary>
        public virtual global::System.Boolean Equals(AgregarPedidoUbicacion_AgregarPedidoUbicacion_EstadoValidar_EstadoProceso other)
        {
            if (other == null)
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

            // Flag by value and the inconsistency list by content; both conditions must hold.
            return
                global::System.Object.Equals(IsValid, other.IsValid) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>(ListaInconsistencias, other.ListaInconsistencias);
        }

        /// <summary>
        /// Object overload that checks null, reference and exact type before casting.
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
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

            return Equals((AgregarPedidoUbicacion_AgregarPedidoUbicacion_EstadoValidar_EstadoProceso)obj);
        }

        /// <summary>
        /// Hash: seed 5, XOR 397 for a true flag (giving 392 before any items), then 397 × each
        /// non-null item's hash.
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                int hashCode = 5;
                hashCode ^= 397 * IsValid.GetHashCode();
                if (ListaInconsistencias is not null)
                {
                    foreach (var item in ListaInconsistencias)
                    {
                        if (item is not null)
                        {
                            hashCode ^= 397 * item.GetHashCode();
                        }
                    }
                }
                return hashCode;
            }
        }
    }
}

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Document info nested in the AgregarPedidoUbicacion result: an identifier string, an EsDummie
    /// flag, an optional date, a decimal number and a ticket list, also exposed through
    /// IMerlin_MovimientoDocumentosFacturacion_EncCore.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc
        : global::System.IEquatable<AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc>
        , IAgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc
        , IAgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo
        , IMerlin_MovimientoDocumentosFacturacion_EncCore
    {
        /// <summary>
        /// datFechaDocumento is nullable and may be absent; the other arguments are stored as
        /// given.
        /// </summary>
        public AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc(string strIdDocumento, bool esDummie, global::System.DateTimeOffset? datFechaDocumento, decimal numDocumentonumero, global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets> tickets)
        {
            StrIdDocumento = strIdDocumento;
            EsDummie = esDummie;
            DatFechaDocumento = datFechaDocumento;
            NumDocumentonumero = numDocumentonumero;
            Tickets = tickets;
        }
        
        public string StrIdDocumento { get; }

        public bool EsDummie { get; }

        public global::System.DateTimeOffset? DatFechaDocumento { get; }

        public decimal NumDocumentonumero { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets> Tickets { get; }

        /// <summary>
        /// Equality across all five fields after the null, reference and exact-type checks.
        /// </summary>
        public virtual global::System.Boolean Equals(AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc other)
        {
            if (other == null)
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

            // The date matches when both are missing or both present and equal; DateTimeOffset
            // equality compares instants, so 10:00 +02:00 equals 08:00 +00:00. NumDocumentonumero
            // compares numerically, and the ticket lists by content.
            return
                (StrIdDocumento == null && other.StrIdDocumento == null || StrIdDocumento is not null && StrIdDocumento.Equals(other.StrIdDocumento)) &&
                global::System.Object.Equals(EsDummie, other.EsDummie) &&
                (!DatFechaDocumento.HasValue && !other.DatFechaDocumento.HasValue || DatFechaDocumento.HasValue && DatFechaDocumento.Equals(other.DatFechaDocumento)) &&
                global::System.Object.Equals(NumDocumentonumero, other.NumDocumentonumero) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets>(Tickets, other.Tickets);
        }

        /// <summary>
        /// Object overload following the same guard sequence as the other classes.
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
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

            return Equals((AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc)obj);
        }

        /// <summary>
        /// Hashes the same five fields; an absent date or null ticket list adds nothing.
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                int hashCode = 5;
                if (StrIdDocumento is not null)
                {
                    hashCode ^= 397 * StrIdDocumento.GetHashCode();
                }
                hashCode ^= 397 * EsDummie.GetHashCode();
                // The nullable's hash is its value's hash, and DateTimeOffset hashes by instant,
                // so the two offsets in the example above land on the same hash, as Equals
                // requires.
                if (DatFechaDocumento.HasValue)
                {
                    hashCode ^= 397 * DatFechaDocumento.GetHashCode();
                }
                // decimal hashing follows numeric value, matching the numeric comparison in
                // Equals.
                hashCode ^= 397 * NumDocumentonumero.GetHashCode();
                if (Tickets is not null)
                {
                    foreach (var item in Tickets)
                    {
                        if (item is not null)
                        {
                            hashCode ^= 397 * item.GetHashCode();
                        }
                    }
                }
                return hashCode;
            }
        }
    }
}

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Header data nested in the AgregarPedidoUbicacion result: a capture-model id, an optional
    /// order-state id, a flow-detail id and an approval flag, also exposed through
    /// IMerlin_MovimientoDocumentos_Pedidos_EncCore.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AgregarPedidoUbicacion_AgregarPedidoUbicacion_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc
        : global::System.IEquatable<AgregarPedidoUbicacion_AgregarPedidoUbicacion_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc>
        , IAgregarPedidoUbicacion_AgregarPedidoUbicacion_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc
        , IAgregarPedidoUbicacion_AgregarPedidoUbicacion_EncAux
        , IMerlin_MovimientoDocumentos_Pedidos_EncCore
    {
        /// <summary>
        /// intIdEstadoPedido is a nullable short and may be absent; the rest are value types, so
        /// none of the stored fields can be a null reference.
        /// </summary>
        public AgregarPedidoUbicacion_AgregarPedidoUbicacion_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc(int intIdModeloCaptura, short? intIdEstadoPedido, int idFlujoDetalle, bool aprobado)
        {
            IntIdModeloCaptura = intIdModeloCaptura;
            IntIdEstadoPedido = intIdEstadoPedido;
            IdFlujoDetalle = idFlujoDetalle;
            Aprobado = aprobado;
        }
        
        public int IntIdModeloCaptura { get; }

        public short? IntIdEstadoPedido { get; }

        public int IdFlujoDetalle { get; }

        public bool Aprobado { get; }

        /// <summary>
        /// Compares all four fields after the usual null, reference and type checks.
        /// </summary>
        public virtual global::System.Boolean Equals(AgregarPedidoUbicacion_AgregarPedidoUbicacion_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc other)
        {
            if (other == null)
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

            // Object.Equals boxes each value; a null short? boxes to null, so two missing state
            // ids compare equal and a missing id never equals a present one, while 3 and 3 compare
            // equal.
            return
                global::System.Object.Equals(IntIdModeloCaptura, other.IntIdModeloCaptura) &&
                global::System.Object.Equals(IntIdEstadoPedido, other.IntIdEstadoPedido) &&
                global::System.Object.Equals(IdFlujoDetalle, other.IdFlujoDetalle) &&
                global::System.Object.Equals(Aprobado, other.Aprobado);
        }

        /// <summary>
        /// Object overload: guards first, then the typed comparison.
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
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

            return Equals((AgregarPedidoUbicacion_AgregarPedidoUbicacion_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc)obj);
        }

        /// <summary>
        /// Hash over the four fields with seed 5 and multiplier 397.
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                int hashCode = 5;
                hashCode ^= 397 * IntIdModeloCaptura.GetHashCode();
                // A missing state id is skipped, so it contributes nothing, consistent with two
                // missing ids being equal.
                if (IntIdEstadoPedido.HasValue)
                {
                    hashCode ^= 397 * IntIdEstadoPedido.GetHashCode();
                }
                hashCode ^= 397 * IdFlujoDetalle.GetHashCode();
                // An approved header XORs in 397 × 1; an unapproved one adds 0.
                hashCode ^= 397 * Aprobado.GetHashCode();
                return hashCode;
            }
        }
    }
}
