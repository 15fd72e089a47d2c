/*
 * Defines immutable classes that hold GraphQL result data; each is built once through its
 * constructor and read through get-only properties. The classes nest by reference:
 * DocumentoDetalleBaseData holds lists of DocumentoDetalleBaseProduccionData and
 * Merlin_BR_Condiciones_x_PedidoData. A production row holds a Merlin_ConceptosFacturacionData
 * with its group object, a condition link holds a Merlin_BR_Condiciones_ItemData, and
 * AuthorizeRequestData holds a SecurityFlagInfoData. EvvaRex_InMemoryCatalogAuxData gathers
 * catalog lists whose rows share key fields, but nothing here joins or indexes them. Every
 * constructor rejects only a null __typename, with ArgumentNullException; every other value,
 * nested object or list may be null and is stored as passed. No class overrides Equals or
 * GetHashCode, so instances compare by reference.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Collections.Immutable;
using System.Collections.Concurrent;
using System.Reactive.Subjects;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport.WebSockets;
using StrawberryShake.Transport.Http;
using StrawberryShake.Transport;
using ExecutionStrategy = StrawberryShake.ExecutionStrategy;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Immutable snapshot of one DocumentoDetalleBase line: its scalar fields sit beside the child
    /// lists DetalleProduccion and Condiciones and a nested EstadoValidar object. None of these
    /// parts is checked against another. A child row whose StrIdDocumento or NumIdTransaccion
    /// differs from the parent's is accepted without complaint.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class DocumentoDetalleBaseData
    {
        /// <summary>
        /// Only __typename is positional and required; the other fifteen parameters default to
        /// null, so callers usually pass them by name. Five are Nullable&lt;Decimal&gt; and three
        /// are Nullable&lt;Boolean&gt;. A positional call that swaps, for example,
        /// bitPermiteDesctoComercial and bitDescuentoComercialManual still compiles and silently
        /// stores each flag in the other's property.
        /// </summary>
        public DocumentoDetalleBaseData(
            global::System.String __typename, 
            global::System.Nullable<global::System.Decimal> numIdTransaccion = default, 
            global::System.String strIdDocumento = default, 
            global::System.Nullable<global::System.Decimal> numIdConcepto = default, 
            global::System.Nullable<global::System.Decimal> numIdtransaccionParent = default, 
            global::System.String strDescripcionConcepto = default, 
            global::System.String strObservacionConcepto = default, 
            global::System.Nullable<global::System.Decimal> numCantidadDigitada = default, 
            global::System.Nullable<global::System.Decimal> numCantidad = default, 
            global::System.Nullable<global::System.Int32> intIdGrupoCondiciones = default, 
            global::System.Nullable<global::System.Boolean> bitPermiteDesctoComercial = default, 
            global::System.Nullable<global::System.Boolean> bitDescuentoComercialManual = default, 
            global::System.Collections.Generic.IReadOnlyList<DocumentoDetalleBaseProduccionData> detalleProduccion = default, 
            global::System.Collections.Generic.IReadOnlyList<Merlin_BR_Condiciones_x_PedidoData> condiciones = default, 
            global::System.Nullable<global::System.Boolean> isValid = default, 
            EstadoProcesoData estadoValidar = default)
        {
            // The null-coalescing throw runs before any property is assigned, so a null __typename
            // aborts construction and no half-built object is returned. The exception's ParamName
            // is "__typename" because nameof yields the parameter's own name. Example: new
            // DocumentoDetalleBaseData(null) throws, while new DocumentoDetalleBaseData("T")
            // succeeds with every other property null.
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            NumIdTransaccion = numIdTransaccion;
            StrIdDocumento = strIdDocumento;
            NumIdConcepto = numIdConcepto;
            // NumIdtransaccionParent is stored independently of NumIdTransaccion. Nothing checks
            // that it matches another line's NumIdTransaccion or that it differs from this line's
            // own value. Code that builds a tree from these values has to handle a missing parent
            // and a self-reference.
            NumIdtransaccionParent = numIdtransaccionParent;
            StrDescripcionConcepto = strDescripcionConcepto;
            StrObservacionConcepto = strObservacionConcepto;
            // NumCantidadDigitada and NumCantidad are two separate values with no relation
            // enforced here. Either can be null while the other holds a number, and neither is
            // range-checked, so zero or negative quantities pass through unchanged.
            NumCantidadDigitada = numCantidadDigitada;
            NumCantidad = numCantidad;
            IntIdGrupoCondiciones = intIdGrupoCondiciones;
            BitPermiteDesctoComercial = bitPermiteDesctoComercial;
            BitDescuentoComercialManual = bitDescuentoComercialManual;
            // The list references are stored exactly as passed, not copied. If a caller hands in a
            // List<T> and keeps it, later Add or Remove calls on that list change what
            // DetalleProduccion and Condiciones return, even though the properties themselves are
            // get-only.
            DetalleProduccion = detalleProduccion;
            Condiciones = condiciones;
            // IsValid has three states: true, false and null. A test written as IsValid == true
            // treats null like false, whereas IsValid != false treats null like true, so the
            // comparison chosen decides how an unset value is handled.
            IsValid = isValid;
            EstadoValidar = estadoValidar;
        }

        /// <summary>
        /// __typename mirrors the GraphQL meta-field that names the object's schema type; it is the
        /// only property guaranteed non-null after construction.
        /// </summary>
        public global::System.String __typename { get; }

        public global::System.Nullable<global::System.Decimal> NumIdTransaccion { get; }

        public global::System.String StrIdDocumento { get; }

        public global::System.Nullable<global::System.Decimal> NumIdConcepto { get; }

        public global::System.Nullable<global::System.Decimal> NumIdtransaccionParent { get; }

        public global::System.String StrDescripcionConcepto { get; }

        public global::System.String StrObservacionConcepto { get; }

        public global::System.Nullable<global::System.Decimal> NumCantidadDigitada { get; }

        public global::System.Nullable<global::System.Decimal> NumCantidad { get; }

        public global::System.Nullable<global::System.Int32> IntIdGrupoCondiciones { get; }

        public global::System.Nullable<global::System.Boolean> BitPermiteDesctoComercial { get; }

        public global::System.Nullable<global::System.Boolean> BitDescuentoComercialManual { get; }

        /// <summary>
        /// A null list and an empty list are both possible and neither is turned into the other.
        /// Loops over DetalleProduccion or Condiciones need a null check first, for example through
        /// the ?? operator with an empty array.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<DocumentoDetalleBaseProduccionData> DetalleProduccion { get; }

        public global::System.Collections.Generic.IReadOnlyList<Merlin_BR_Condiciones_x_PedidoData> Condiciones { get; }

        public global::System.Nullable<global::System.Boolean> IsValid { get; }

        /// <summary>
        /// EstadoValidar may be null independently of IsValid; the class never reconciles the two,
        /// so a record can say IsValid true and still carry an EstadoValidar object, or the
        /// reverse.
        /// </summary>
        public EstadoProcesoData EstadoValidar { get; }
    }
}
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Immutable holder of a free-text Descripcion, an optional numeric ErrorCode and an optional
    /// TipoInconsistencia value. All three may be null, so anything that displays it needs a
    /// fallback for each.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class InfoEstadoData
    {
        public InfoEstadoData(
            global::System.String __typename, 
            global::System.String descripcion = default, 
            global::System.Nullable<global::System.Int32> errorCode = default, 
            global::System.Nullable<TipoInconsistencia> tipo = default)
        {
            // Example: new InfoEstadoData("T", errorCode: 0) keeps ErrorCode as a present value of
            // 0, which differs from the null produced when errorCode is omitted.
            // ErrorCode.HasValue is how the two cases are told apart.
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            Descripcion = descripcion;
            ErrorCode = errorCode;
            Tipo = tipo;
        }

        public global::System.String __typename { get; }

        public global::System.String Descripcion { get; }

        public global::System.Nullable<global::System.Int32> ErrorCode { get; }

        /// <summary>
        /// Because Tipo is Nullable&lt;TipoInconsistencia&gt;, an omitted value is null rather than
        /// the enum's zero member. Reading Tipo.Value without checking HasValue throws
        /// InvalidOperationException, and Tipo.GetValueOrDefault() silently turns null into that
        /// zero member.
        /// </summary>
        public global::System.Nullable<TipoInconsistencia> Tipo { get; }
    }
}
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Immutable record of one authorization request: a SecurityFlags task, string identifiers,
    /// supervisor password text, a nested SecurityFlagInfoData, log and permission text, a
    /// supervision flag, an EstadoValidar object and a ticket id. Apart from __typename nothing is
    /// validated, so IsSupervisionRequired may be true while SupervisorPassword is null.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AuthorizeRequestData
    {
        public AuthorizeRequestData(
            global::System.String __typename, 
            global::System.Nullable<SecurityFlags> authorizeTask = default, 
            global::System.String supervisorPassword = default, 
            global::System.String requestId = default, 
            SecurityFlagInfoData securityTaskInfo = default, 
            global::System.String logDetail = default, 
            global::System.String permission = default, 
            global::System.Nullable<global::System.Boolean> isSupervisionRequired = default, 
            EstadoProcesoData estadoValidar = default, 
            global::System.Nullable<global::System.Decimal> ticketId = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            AuthorizeTask = authorizeTask;
            SupervisorPassword = supervisorPassword;
            RequestId = requestId;
            SecurityTaskInfo = securityTaskInfo;
            LogDetail = logDetail;
            Permission = permission;
            IsSupervisionRequired = isSupervisionRequired;
            EstadoValidar = estadoValidar;
            TicketId = ticketId;
        }

        public global::System.String __typename { get; }

        public global::System.Nullable<SecurityFlags> AuthorizeTask { get; }

        /// <summary>
        /// SupervisorPassword is held as an ordinary immutable string for as long as the instance
        /// lives. The class does not override ToString, so printing the object shows only its type
        /// name, not this value.
        /// </summary>
        public global::System.String SupervisorPassword { get; }

        public global::System.String RequestId { get; }

        /// <summary>
        /// SecurityTaskInfo has its own Flag and TicketId, which are never compared with
        /// AuthorizeTask or TicketId here, so the outer and nested values can disagree.
        /// </summary>
        public SecurityFlagInfoData SecurityTaskInfo { get; }

        public global::System.String LogDetail { get; }

        public global::System.String Permission { get; }

        public global::System.Nullable<global::System.Boolean> IsSupervisionRequired { get; }

        public EstadoProcesoData EstadoValidar { get; }

        /// <summary>
        /// TicketId is Nullable&lt;Decimal&gt;, while SecurityFlagInfoData.TicketId is
        /// Nullable&lt;Double&gt;, so moving a value between them needs an explicit cast. Decimal
        /// to double keeps only about 15 to 17 significant digits, so very long ids can lose their
        /// last digits. Double to decimal throws OverflowException for NaN or for values beyond the
        /// decimal range.
        /// </summary>
        public global::System.Nullable<global::System.Decimal> TicketId { get; }
    }
}
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Immutable row linking the line keys NumIdTransaccion, NumIdConcepto and StrIdDocumento to a
    /// material. That material appears both as NumIdConceptoMaterial and inside ItemMaterial.
    /// Nothing checks that ItemMaterial is present or that ItemMaterial.NumIdConcepto equals
    /// NumIdConceptoMaterial.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class DocumentoDetalleBaseProduccionData
    {
        public DocumentoDetalleBaseProduccionData(
            global::System.String __typename, 
            global::System.Nullable<global::System.Decimal> numIdTransaccion = default, 
            global::System.Nullable<global::System.Decimal> numIdConcepto = default, 
            global::System.Nullable<global::System.Decimal> numIdConceptoMaterial = default, 
            Merlin_ConceptosFacturacionData itemMaterial = default, 
            global::System.Nullable<global::System.Int32> intIdUmConsumoEstandar = default, 
            global::System.String idProduccion = default, 
            global::System.Nullable<global::System.Int32> intIdBodega = default, 
            global::System.String strIdDocumento = default, 
            global::System.Nullable<global::System.Decimal> idFichatecnica = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            NumIdTransaccion = numIdTransaccion;
            NumIdConcepto = numIdConcepto;
            NumIdConceptoMaterial = numIdConceptoMaterial;
            // ItemMaterial is a full nested object, so each production row carries its own
            // instance. Two rows pointing at the same concept may hold two different instances,
            // and those compare unequal by reference.
            ItemMaterial = itemMaterial;
            IntIdUmConsumoEstandar = intIdUmConsumoEstandar;
            IdProduccion = idProduccion;
            IntIdBodega = intIdBodega;
            StrIdDocumento = strIdDocumento;
            IdFichatecnica = idFichatecnica;
        }

        public global::System.String __typename { get; }

        public global::System.Nullable<global::System.Decimal> NumIdTransaccion { get; }

        public global::System.Nullable<global::System.Decimal> NumIdConcepto { get; }

        public global::System.Nullable<global::System.Decimal> NumIdConceptoMaterial { get; }

        public Merlin_ConceptosFacturacionData ItemMaterial { get; }

        public global::System.Nullable<global::System.Int32> IntIdUmConsumoEstandar { get; }

        public global::System.String IdProduccion { get; }

        public global::System.Nullable<global::System.Int32> IntIdBodega { get; }

        public global::System.String StrIdDocumento { get; }

        /// <summary>
        /// IdFichatecnica is Nullable&lt;Decimal&gt; while IdProduccion is a String. The two
        /// identifiers use different types, and neither is parsed or validated here.
        /// </summary>
        public global::System.Nullable<global::System.Decimal> IdFichatecnica { get; }
    }
}
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Immutable link that repeats the owning line's StrIdDocumento and NumIdTransaccion and adds
    /// IntIdCondicion plus the nested condition item. IntIdCondicion is not compared with
    /// Merlin_BR_Condiciones_Item.IntIdCondicion, so the scalar and the nested id can differ, or
    /// the nested item can be null while the scalar is set.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class Merlin_BR_Condiciones_x_PedidoData
    {
        public Merlin_BR_Condiciones_x_PedidoData(
            global::System.String __typename, 
            global::System.String strIdDocumento = default, 
            global::System.Nullable<global::System.Decimal> numIdTransaccion = default, 
            global::System.Nullable<global::System.Int32> intIdCondicion = default, 
            Merlin_BR_Condiciones_ItemData merlin_BR_Condiciones_Item = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            StrIdDocumento = strIdDocumento;
            NumIdTransaccion = numIdTransaccion;
            IntIdCondicion = intIdCondicion;
            Merlin_BR_Condiciones_Item = merlin_BR_Condiciones_Item;
        }

        public global::System.String __typename { get; }

        public global::System.String StrIdDocumento { get; }

        public global::System.Nullable<global::System.Decimal> NumIdTransaccion { get; }

        public global::System.Nullable<global::System.Int32> IntIdCondicion { get; }

        public Merlin_BR_Condiciones_ItemData Merlin_BR_Condiciones_Item { get; }
    }
}
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Immutable description of one security flag: the SecurityFlags value, a Supervisable flag,
    /// prompt text and a ticket id. Supervisable and AskText are independent, so AskText may be
    /// null even when Supervisable is true, and a UI that shows the prompt needs a fallback.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class SecurityFlagInfoData
    {
        public SecurityFlagInfoData(
            global::System.String __typename, 
            global::System.Nullable<SecurityFlags> flag = default, 
            global::System.Nullable<global::System.Boolean> supervisable = default, 
            global::System.String askText = default, 
            global::System.Nullable<global::System.Double> ticketId = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            Flag = flag;
            Supervisable = supervisable;
            AskText = askText;
            TicketId = ticketId;
        }

        public global::System.String __typename { get; }

        public global::System.Nullable<SecurityFlags> Flag { get; }

        public global::System.Nullable<global::System.Boolean> Supervisable { get; }

        public global::System.String AskText { get; }

        /// <summary>
        /// This TicketId is a Double, while AuthorizeRequestData uses Decimal. Comparing the two
        /// means converting one side, and exact equality after conversion only holds reliably for
        /// whole numbers of up to about 15 digits.
        /// </summary>
        public global::System.Nullable<global::System.Double> TicketId { get; }
    }
}
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Immutable Merlin_ConceptosFacturacion record with twenty-three optional values: ids, a
    /// description, unit and group references, many Nullable&lt;Boolean&gt; flags, StrSearchKey and
    /// a nested Merlin_ConceptosFacturacion_GruposData. Merlin_vw_BR_ConceptosFacturacionData
    /// shares twenty-one of these names. It lacks the nested group object and StrSearchKey and adds
    /// StrCodigoUM, CantidadCompVariables, IntIdGrupoCondicionesDelGrupo and SearchKey, so mapping
    /// between the two types must handle those differences.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class Merlin_ConceptosFacturacionData
    {
        /// <summary>
        /// The constructor stores every argument unchanged. Twenty-two of its optional parameters
        /// are Nullable values or strings of a few shared types, so named arguments are the only
        /// way the compiler catches a misplaced value. A positional swap of inactivo and
        /// requiereLote, both Nullable&lt;Boolean&gt;, compiles.
        /// </summary>
        public Merlin_ConceptosFacturacionData(
            global::System.String __typename, 
            global::System.Nullable<global::System.Decimal> numIdConcepto = default, 
            global::System.String strDescripcionConcepto = default, 
            global::System.Nullable<global::System.Decimal> numIdgrupoProducto = default, 
            global::System.Nullable<global::System.Int32> intIdUM = default, 
            global::System.Nullable<global::System.Int32> intTipoEspecialItem = default, 
            global::System.Nullable<global::System.Boolean> bitEsMaterialDeEmpaque = default, 
            global::System.Nullable<global::System.Boolean> bitPermiteDesctoComercial = default, 
            global::System.Nullable<global::System.Boolean> bitTieneCondiciones_BR = default, 
            global::System.Nullable<global::System.Int32> intIdGrupoCondiciones = default, 
            global::System.Nullable<global::System.Boolean> bitSiempreEditar_BR = default, 
            global::System.Nullable<global::System.Decimal> numIdQuickList = default, 
            global::System.Nullable<global::System.Boolean> bitGenerarOPAlvender = default, 
            global::System.Nullable<global::System.Int32> intIdTiempo = default, 
            global::System.Nullable<global::System.Boolean> bitCapturaPeso = default, 
            global::System.Nullable<global::System.Boolean> requiereRegistroHuesped = default, 
            global::System.Nullable<global::System.Boolean> inactivo = default, 
            global::System.Nullable<global::System.Boolean> requiereLote = default, 
            global::System.Nullable<global::System.Boolean> bitProducido = default, 
            global::System.Nullable<global::System.Int32> idTagAdiciones = default, 
            global::System.Nullable<global::System.Boolean> esTarifaHospedaje = default, 
            global::System.Nullable<global::System.Boolean> bitDescuentoComercialManual = default, 
            global::System.String strSearchKey = default, 
            Merlin_ConceptosFacturacion_GruposData merlin_ConceptosFacturacion_Grupos = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            NumIdConcepto = numIdConcepto;
            StrDescripcionConcepto = strDescripcionConcepto;
            NumIdgrupoProducto = numIdgrupoProducto;
            IntIdUM = intIdUM;
            IntTipoEspecialItem = intTipoEspecialItem;
            BitEsMaterialDeEmpaque = bitEsMaterialDeEmpaque;
            BitPermiteDesctoComercial = bitPermiteDesctoComercial;
            BitTieneCondiciones_BR = bitTieneCondiciones_BR;
            // IntIdGrupoCondiciones here and
            // Merlin_ConceptosFacturacion_Grupos.IntIdGrupoCondiciones are two separate values,
            // and the constructor never copies one into the other. Code that needs a condition
            // group id has to choose which to read and what to do when one is null or they differ.
            IntIdGrupoCondiciones = intIdGrupoCondiciones;
            BitSiempreEditar_BR = bitSiempreEditar_BR;
            NumIdQuickList = numIdQuickList;
            BitGenerarOPAlvender = bitGenerarOPAlvender;
            IntIdTiempo = intIdTiempo;
            BitCapturaPeso = bitCapturaPeso;
            RequiereRegistroHuesped = requiereRegistroHuesped;
            // Inactivo, like the other Nullable<Boolean> flags, is null when omitted. A filter on
            // Inactivo == true excludes only explicit true, so a null entry passes as not inactive
            // under that test.
            Inactivo = inactivo;
            RequiereLote = requiereLote;
            BitProducido = bitProducido;
            IdTagAdiciones = idTagAdiciones;
            EsTarifaHospedaje = esTarifaHospedaje;
            BitDescuentoComercialManual = bitDescuentoComercialManual;
            StrSearchKey = strSearchKey;
            // The nested group object may be null, so
            // Merlin_ConceptosFacturacion_Grupos?.IntIdGrupoCondiciones yields null both when the
            // object is missing and when its field is unset. That expression alone cannot tell the
            // two cases apart.
            Merlin_ConceptosFacturacion_Grupos = merlin_ConceptosFacturacion_Grupos;
        }

        public global::System.String __typename { get; }

        public global::System.Nullable<global::System.Decimal> NumIdConcepto { get; }

        public global::System.String StrDescripcionConcepto { get; }

        public global::System.Nullable<global::System.Decimal> NumIdgrupoProducto { get; }

        public global::System.Nullable<global::System.Int32> IntIdUM { get; }

        public global::System.Nullable<global::System.Int32> IntTipoEspecialItem { get; }

        public global::System.Nullable<global::System.Boolean> BitEsMaterialDeEmpaque { get; }

        public global::System.Nullable<global::System.Boolean> BitPermiteDesctoComercial { get; }

        public global::System.Nullable<global::System.Boolean> BitTieneCondiciones_BR { get; }

        public global::System.Nullable<global::System.Int32> IntIdGrupoCondiciones { get; }

        public global::System.Nullable<global::System.Boolean> BitSiempreEditar_BR { get; }

        public global::System.Nullable<global::System.Decimal> NumIdQuickList { get; }

        public global::System.Nullable<global::System.Boolean> BitGenerarOPAlvender { get; }

        public global::System.Nullable<global::System.Int32> IntIdTiempo { get; }

        public global::System.Nullable<global::System.Boolean> BitCapturaPeso { get; }

        public global::System.Nullable<global::System.Boolean> RequiereRegistroHuesped { get; }

        public global::System.Nullable<global::System.Boolean> Inactivo { get; }

        public global::System.Nullable<global::System.Boolean> RequiereLote { get; }

        public global::System.Nullable<global::System.Boolean> BitProducido { get; }

        public global::System.Nullable<global::System.Int32> IdTagAdiciones { get; }

        public global::System.Nullable<global::System.Boolean> EsTarifaHospedaje { get; }

        public global::System.Nullable<global::System.Boolean> BitDescuentoComercialManual { get; }

        public global::System.String StrSearchKey { get; }

        public Merlin_ConceptosFacturacion_GruposData Merlin_ConceptosFacturacion_Grupos { get; }
    }
}
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Immutable condition entry with IntIdCondicion, IntIdGrupoCondiciones, the text StrCondicion
    /// and the IsValid and EstadoValidar pair. Merlin_vw_BR_CondicionesData has the same fields
    /// plus StrDescripcionGrupo, so converting between the two only means supplying or dropping
    /// that one string.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class Merlin_BR_Condiciones_ItemData
    {
        public Merlin_BR_Condiciones_ItemData(
            global::System.String __typename, 
            global::System.Nullable<global::System.Int32> intIdCondicion = default, 
            global::System.Nullable<global::System.Int32> intIdGrupoCondiciones = default, 
            global::System.String strCondicion = default, 
            global::System.Nullable<global::System.Boolean> isValid = default, 
            EstadoProcesoData estadoValidar = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            IntIdCondicion = intIdCondicion;
            IntIdGrupoCondiciones = intIdGrupoCondiciones;
            StrCondicion = strCondicion;
            IsValid = isValid;
            EstadoValidar = estadoValidar;
        }

        public global::System.String __typename { get; }

        public global::System.Nullable<global::System.Int32> IntIdCondicion { get; }

        public global::System.Nullable<global::System.Int32> IntIdGrupoCondiciones { get; }

        public global::System.String StrCondicion { get; }

        public global::System.Nullable<global::System.Boolean> IsValid { get; }

        public EstadoProcesoData EstadoValidar { get; }
    }
}
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Minimal object whose only optional value is IntIdGrupoCondiciones. It appears as
    /// Merlin_ConceptosFacturacionData.Merlin_ConceptosFacturacion_Grupos, and a null here and a
    /// null field inside it read the same through ?. access.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class Merlin_ConceptosFacturacion_GruposData
    {
        public Merlin_ConceptosFacturacion_GruposData(
            global::System.String __typename, 
            global::System.Nullable<global::System.Int32> intIdGrupoCondiciones = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            IntIdGrupoCondiciones = intIdGrupoCondiciones;
        }

        public global::System.String __typename { get; }

        public global::System.Nullable<global::System.Int32> IntIdGrupoCondiciones { get; }
    }
}
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Immutable bundle holding twelve lists (Lineas, Grupos, Items, TagsXItem, Tags, Condiciones,
    /// Tiempos, Ubicaciones, MediosPago, TodasLasCondiciones and two statistics lists), four single
    /// objects (Permisos, InfoEmpresa, PrintingData, PosPrintingParams) and the IsValid and
    /// EstadoValidar pair. The class builds no indexes. Lists that share key fields, such as Items
    /// and TagsXItem on NumIdConcepto or TagsXItem and Tags on IdTag, must be joined by the
    /// consumer. A linear search per lookup costs n times m comparisons over two full lists, so
    /// large catalogs benefit from a dictionary built once.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class EvvaRex_InMemoryCatalogAuxData
    {
        /// <summary>
        /// Example: new EvvaRex_InMemoryCatalogAuxData("T", items: list) leaves the other seventeen
        /// optional values null. Any consumer of a partly filled bundle has to null-check each list
        /// and object it reads.
        /// </summary>
        public EvvaRex_InMemoryCatalogAuxData(
            global::System.String __typename, 
            global::System.Nullable<global::System.Boolean> isValid = default, 
            EstadoProcesoData estadoValidar = default, 
            global::System.Collections.Generic.IReadOnlyList<Merlin_vw_BR_ConceptosFacturacion_LineasData> lineas = default, 
            global::System.Collections.Generic.IReadOnlyList<Merlin_vw_BR_ConceptosFacturacion_GruposData> grupos = default, 
            global::System.Collections.Generic.IReadOnlyList<Merlin_vw_BR_ConceptosFacturacionData> items = default, 
            global::System.Collections.Generic.IReadOnlyList<EvvaRex_vw_TagsXItemData> tagsXItem = default, 
            global::System.Collections.Generic.IReadOnlyList<EvvaRex_vw_BR_TagsData> tags = default, 
            global::System.Collections.Generic.IReadOnlyList<Merlin_vw_BR_CondicionesData> condiciones = default, 
            ABHPermisosEspecialesData permisos = default, 
            global::System.Collections.Generic.IReadOnlyList<Merlin_BR_TiemposData> tiempos = default, 
            global::System.Collections.Generic.IReadOnlyList<Merlin_BR_UbicacionesData> ubicaciones = default, 
            global::System.Collections.Generic.IReadOnlyList<Merlin_MediosPagoData> mediosPago = default, 
            InfoEmpresaData infoEmpresa = default, 
            DocumentPrintingDataData printingData = default, 
            PosPrintingFormatInfoData posPrintingParams = default, 
            global::System.Collections.Generic.IReadOnlyList<Merlin_BR_Condiciones_ItemData> todasLasCondiciones = default, 
            global::System.Collections.Generic.IReadOnlyList<EstadisticasCondicionesData> estadisticasCondiciones = default, 
            global::System.Collections.Generic.IReadOnlyList<EstadisticasVentasItemData> estadisticasVentas = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            IsValid = isValid;
            EstadoValidar = estadoValidar;
            // Lineas and Grupos both carry NumIdLineaProducto, while Grupos and Items pair
            // NumIdGrupoProducto with NumIdgrupoProducto; note the different capitalisation. These
            // links are never resolved here, so an item whose group is absent from Grupos is still
            // accepted.
            Lineas = lineas;
            Grupos = grupos;
            Items = items;
            TagsXItem = tagsXItem;
            Tags = tags;
            // Condiciones and TodasLasCondiciones hold different element types and are filled
            // independently. Nothing ensures one is a subset of the other or that both agree on
            // IsValid for the same IntIdCondicion.
            Condiciones = condiciones;
            // Permisos and the next single-object properties are not lists, and each may be null
            // on its own, independently of IsValid.
            Permisos = permisos;
            Tiempos = tiempos;
            Ubicaciones = ubicaciones;
            MediosPago = mediosPago;
            InfoEmpresa = infoEmpresa;
            PrintingData = printingData;
            PosPrintingParams = posPrintingParams;
            TodasLasCondiciones = todasLasCondiciones;
            EstadisticasCondiciones = estadisticasCondiciones;
            EstadisticasVentas = estadisticasVentas;
        }

        public global::System.String __typename { get; }

        public global::System.Nullable<global::System.Boolean> IsValid { get; }

        public EstadoProcesoData EstadoValidar { get; }

        public global::System.Collections.Generic.IReadOnlyList<Merlin_vw_BR_ConceptosFacturacion_LineasData> Lineas { get; }

        public global::System.Collections.Generic.IReadOnlyList<Merlin_vw_BR_ConceptosFacturacion_GruposData> Grupos { get; }

        public global::System.Collections.Generic.IReadOnlyList<Merlin_vw_BR_ConceptosFacturacionData> Items { get; }

        public global::System.Collections.Generic.IReadOnlyList<EvvaRex_vw_TagsXItemData> TagsXItem { get; }

        public global::System.Collections.Generic.IReadOnlyList<EvvaRex_vw_BR_TagsData> Tags { get; }

        public global::System.Collections.Generic.IReadOnlyList<Merlin_vw_BR_CondicionesData> Condiciones { get; }

        public ABHPermisosEspecialesData Permisos { get; }

        public global::System.Collections.Generic.IReadOnlyList<Merlin_BR_TiemposData> Tiempos { get; }

        public global::System.Collections.Generic.IReadOnlyList<Merlin_BR_UbicacionesData> Ubicaciones { get; }

        public global::System.Collections.Generic.IReadOnlyList<Merlin_MediosPagoData> MediosPago { get; }

        public InfoEmpresaData InfoEmpresa { get; }

        public DocumentPrintingDataData PrintingData { get; }

        public PosPrintingFormatInfoData PosPrintingParams { get; }

        public global::System.Collections.Generic.IReadOnlyList<Merlin_BR_Condiciones_ItemData> TodasLasCondiciones { get; }

        public global::System.Collections.Generic.IReadOnlyList<EstadisticasCondicionesData> EstadisticasCondiciones { get; }

        public global::System.Collections.Generic.IReadOnlyList<EstadisticasVentasItemData> EstadisticasVentas { get; }
    }
}
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Immutable row with class and line ids, StrCodigoLinea, StrDescripcion, the BitIncluir_BR
    /// flag and two presentation strings, StrRGB_BR and StrLinkImagen. Both strings are stored as
    /// raw text with no format or link check.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class Merlin_vw_BR_ConceptosFacturacion_LineasData
    {
        public Merlin_vw_BR_ConceptosFacturacion_LineasData(
            global::System.String __typename, 
            global::System.Nullable<global::System.Decimal> numIdClaseProducto = default, 
            global::System.Nullable<global::System.Decimal> numIdLineaProducto = default, 
            global::System.String strCodigoLinea = default, 
            global::System.String strDescripcion = default, 
            global::System.Nullable<global::System.Boolean> bitIncluir_BR = default, 
            global::System.String strRGB_BR = default, 
            global::System.String strLinkImagen = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            NumIdClaseProducto = numIdClaseProducto;
            NumIdLineaProducto = numIdLineaProducto;
            StrCodigoLinea = strCodigoLinea;
            StrDescripcion = strDescripcion;
            BitIncluir_BR = bitIncluir_BR;
            StrRGB_BR = strRGB_BR;
            StrLinkImagen = strLinkImagen;
        }

        public global::System.String __typename { get; }

        public global::System.Nullable<global::System.Decimal> NumIdClaseProducto { get; }

        public global::System.Nullable<global::System.Decimal> NumIdLineaProducto { get; }

        public global::System.String StrCodigoLinea { get; }

        public global::System.String StrDescripcion { get; }

        /// <summary>
        /// BitIncluir_BR is only stored; no filtering happens here. Rows with false or null still
        /// appear in the catalog's Lineas, and a consumer filter on == true drops the null rows
        /// along with the false ones.
        /// </summary>
        public global::System.Nullable<global::System.Boolean> BitIncluir_BR { get; }

        public global::System.String StrRGB_BR { get; }

        public global::System.String StrLinkImagen { get; }
    }
}
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Same shape as the Lineas row, with NumIdGrupoProducto as its own id and a NumIdLineaProducto
    /// that matches the Lineas field of that name. It adds two Nullable&lt;Boolean&gt; flags,
    /// BitAplicarGrupoDeCondicionesTodosItems and BitSuperVisar_BR.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class Merlin_vw_BR_ConceptosFacturacion_GruposData
    {
        public Merlin_vw_BR_ConceptosFacturacion_GruposData(
            global::System.String __typename, 
            global::System.Nullable<global::System.Decimal> numIdGrupoProducto = default, 
            global::System.Nullable<global::System.Decimal> numIdLineaProducto = default, 
            global::System.String strCodigoGrupo = default, 
            global::System.String strDescripcion = default, 
            global::System.Nullable<global::System.Boolean> bitIncluir_BR = default, 
            global::System.String strRGB_BR = default, 
            global::System.String strLinkImagen = default, 
            global::System.Nullable<global::System.Boolean> bitAplicarGrupoDeCondicionesTodosItems = default, 
            global::System.Nullable<global::System.Boolean> bitSuperVisar_BR = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            NumIdGrupoProducto = numIdGrupoProducto;
            NumIdLineaProducto = numIdLineaProducto;
            StrCodigoGrupo = strCodigoGrupo;
            StrDescripcion = strDescripcion;
            BitIncluir_BR = bitIncluir_BR;
            StrRGB_BR = strRGB_BR;
            StrLinkImagen = strLinkImagen;
            BitAplicarGrupoDeCondicionesTodosItems = bitAplicarGrupoDeCondicionesTodosItems;
            BitSuperVisar_BR = bitSuperVisar_BR;
        }

        public global::System.String __typename { get; }

        public global::System.Nullable<global::System.Decimal> NumIdGrupoProducto { get; }

        public global::System.Nullable<global::System.Decimal> NumIdLineaProducto { get; }

        public global::System.String StrCodigoGrupo { get; }

        public global::System.String StrDescripcion { get; }

        public global::System.Nullable<global::System.Boolean> BitIncluir_BR { get; }

        public global::System.String StrRGB_BR { get; }

        public global::System.String StrLinkImagen { get; }

        /// <summary>
        /// This flag is carried as data only. Nothing in this class applies a condition group to
        /// any items, so whatever effect the flag has depends on the code that reads it.
        /// </summary>
        public global::System.Nullable<global::System.Boolean> BitAplicarGrupoDeCondicionesTodosItems { get; }

        public global::System.Nullable<global::System.Boolean> BitSuperVisar_BR { get; }
    }
}
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Flat catalog item record with twenty-five optional values. It covers the ids and flags of
    /// Merlin_ConceptosFacturacionData plus StrCodigoUM, CantidadCompVariables,
    /// IntIdGrupoCondicionesDelGrupo and SearchKey, and has no nested group object.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class Merlin_vw_BR_ConceptosFacturacionData
    {
        /// <summary>
        /// As in the other constructors, only __typename is checked. All twenty-five optional
        /// parameters are Nullable values or strings, so two of the same type swapped positionally
        /// compile without error; passing them by name avoids that.
        /// </summary>
        public Merlin_vw_BR_ConceptosFacturacionData(
            global::System.String __typename, 
            global::System.Nullable<global::System.Decimal> numIdConcepto = default, 
            global::System.String strDescripcionConcepto = default, 
            global::System.Nullable<global::System.Decimal> numIdgrupoProducto = default, 
            global::System.Nullable<global::System.Int32> intIdUM = default, 
            global::System.String strCodigoUM = default, 
            global::System.Nullable<global::System.Int32> intTipoEspecialItem = default, 
            global::System.Nullable<global::System.Boolean> bitEsMaterialDeEmpaque = default, 
            global::System.Nullable<global::System.Boolean> bitPermiteDesctoComercial = default, 
            global::System.Nullable<global::System.Boolean> bitTieneCondiciones_BR = default, 
            global::System.Nullable<global::System.Int32> intIdGrupoCondiciones = default, 
            global::System.Nullable<global::System.Boolean> bitSiempreEditar_BR = default, 
            global::System.Nullable<global::System.Decimal> numIdQuickList = default, 
            global::System.Nullable<global::System.Boolean> bitGenerarOPAlvender = default, 
            global::System.Nullable<global::System.Int32> intIdTiempo = default, 
            global::System.Nullable<global::System.Boolean> bitCapturaPeso = default, 
            global::System.Nullable<global::System.Boolean> requiereRegistroHuesped = default, 
            global::System.Nullable<global::System.Boolean> inactivo = default, 
            global::System.Nullable<global::System.Boolean> requiereLote = default, 
            global::System.Nullable<global::System.Boolean> bitProducido = default, 
            global::System.Nullable<global::System.Int32> cantidadCompVariables = default, 
            global::System.Nullable<global::System.Int32> intIdGrupoCondicionesDelGrupo = default, 
            global::System.Nullable<global::System.Int32> idTagAdiciones = default, 
            global::System.Nullable<global::System.Boolean> esTarifaHospedaje = default, 
            global::System.Nullable<global::System.Boolean> bitDescuentoComercialManual = default, 
            global::System.String searchKey = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            NumIdConcepto = numIdConcepto;
            StrDescripcionConcepto = strDescripcionConcepto;
            NumIdgrupoProducto = numIdgrupoProducto;
            IntIdUM = intIdUM;
            StrCodigoUM = strCodigoUM;
            IntTipoEspecialItem = intTipoEspecialItem;
            BitEsMaterialDeEmpaque = bitEsMaterialDeEmpaque;
            BitPermiteDesctoComercial = bitPermiteDesctoComercial;
            BitTieneCondiciones_BR = bitTieneCondiciones_BR;
            IntIdGrupoCondiciones = intIdGrupoCondiciones;
            BitSiempreEditar_BR = bitSiempreEditar_BR;
            NumIdQuickList = numIdQuickList;
            BitGenerarOPAlvender = bitGenerarOPAlvender;
            IntIdTiempo = intIdTiempo;
            BitCapturaPeso = bitCapturaPeso;
            RequiereRegistroHuesped = requiereRegistroHuesped;
            Inactivo = inactivo;
            RequiereLote = requiereLote;
            BitProducido = bitProducido;
            CantidadCompVariables = cantidadCompVariables;
            IntIdGrupoCondicionesDelGrupo = intIdGrupoCondicionesDelGrupo;
            IdTagAdiciones = idTagAdiciones;
            EsTarifaHospedaje = esTarifaHospedaje;
            BitDescuentoComercialManual = bitDescuentoComercialManual;
            SearchKey = searchKey;
        }

        public global::System.String __typename { get; }

        public global::System.Nullable<global::System.Decimal> NumIdConcepto { get; }

        public global::System.String StrDescripcionConcepto { get; }

        public global::System.Nullable<global::System.Decimal> NumIdgrupoProducto { get; }

        public global::System.Nullable<global::System.Int32> IntIdUM { get; }

        public global::System.String StrCodigoUM { get; }

        public global::System.Nullable<global::System.Int32> IntTipoEspecialItem { get; }

        public global::System.Nullable<global::System.Boolean> BitEsMaterialDeEmpaque { get; }

        public global::System.Nullable<global::System.Boolean> BitPermiteDesctoComercial { get; }

        public global::System.Nullable<global::System.Boolean> BitTieneCondiciones_BR { get; }

        public global::System.Nullable<global::System.Int32> IntIdGrupoCondiciones { get; }

        public global::System.Nullable<global::System.Boolean> BitSiempreEditar_BR { get; }

        public global::System.Nullable<global::System.Decimal> NumIdQuickList { get; }

        public global::System.Nullable<global::System.Boolean> BitGenerarOPAlvender { get; }

        public global::System.Nullable<global::System.Int32> IntIdTiempo { get; }

        public global::System.Nullable<global::System.Boolean> BitCapturaPeso { get; }

        public global::System.Nullable<global::System.Boolean> RequiereRegistroHuesped { get; }

        public global::System.Nullable<global::System.Boolean> Inactivo { get; }

        public global::System.Nullable<global::System.Boolean> RequiereLote { get; }

        public global::System.Nullable<global::System.Boolean> BitProducido { get; }

        /// <summary>
        /// CantidadCompVariables is a stored count only. Nothing relates it to other data here, and
        /// null, zero and negative values are all accepted.
        /// </summary>
        public global::System.Nullable<global::System.Int32> CantidadCompVariables { get; }

        /// <summary>
        /// IntIdGrupoCondicionesDelGrupo sits beside IntIdGrupoCondiciones as a separate field.
        /// When both are set and differ, this class keeps both unchanged, and the reader of the
        /// record decides which one to use.
        /// </summary>
        public global::System.Nullable<global::System.Int32> IntIdGrupoCondicionesDelGrupo { get; }

        public global::System.Nullable<global::System.Int32> IdTagAdiciones { get; }

        public global::System.Nullable<global::System.Boolean> EsTarifaHospedaje { get; }

        public global::System.Nullable<global::System.Boolean> BitDescuentoComercialManual { get; }

        /// <summary>
        /// SearchKey is stored verbatim, with no case folding or trimming. A search against user
        /// input has to normalise both sides itself, for example with string.Contains(term,
        /// StringComparison.OrdinalIgnoreCase).
        /// </summary>
        public global::System.String SearchKey { get; }
    }
}
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Immutable row pairing an IdTag with a NumIdConcepto plus an optional attached value. Its key
    /// types, Nullable&lt;Int32&gt; and Nullable&lt;Decimal&gt;, match EvvaRex_vw_BR_TagsData.IdTag
    /// and Merlin_vw_BR_ConceptosFacturacionData.NumIdConcepto, so joins compare like with like.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class EvvaRex_vw_TagsXItemData
    {
        public EvvaRex_vw_TagsXItemData(
            global::System.String __typename, 
            global::System.Nullable<global::System.Int32> idTag = default, 
            global::System.Nullable<global::System.Decimal> numIdConcepto = default, 
            global::System.String valorAdjunto = default)
        {
            // Only __typename is checked. ValorAdjunto may be null even for a tag whose
            // EvvaRex_vw_BR_TagsData.RequiereValorAdjunto is true, because nothing here enforces
            // that pairing.
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            IdTag = idTag;
            NumIdConcepto = numIdConcepto;
            ValorAdjunto = valorAdjunto;
        }

        public global::System.String __typename { get; }

        /// <summary>
        /// Two rows with the same IdTag and NumIdConcepto are accepted as separate instances;
        /// duplicates are neither detected nor merged. A per-item tag set built from these rows
        /// needs a HashSet or a distinct query to avoid repeats.
        /// </summary>
        public global::System.Nullable<global::System.Int32> IdTag { get; }

        public global::System.Nullable<global::System.Decimal> NumIdConcepto { get; }

        public global::System.String ValorAdjunto { get; }
    }
}
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Immutable tag definition with IdGrupoTag, IdTag, NombreTag, the RequiereValorAdjunto flag
    /// and two display strings, Asset and Color. Both strings are stored as raw text with no format
    /// check.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class EvvaRex_vw_BR_TagsData
    {
        public EvvaRex_vw_BR_TagsData(
            global::System.String __typename, 
            global::System.Nullable<global::System.Int32> idGrupoTag = default, 
            global::System.Nullable<global::System.Int32> idTag = default, 
            global::System.String nombreTag = default, 
            global::System.Nullable<global::System.Boolean> requiereValorAdjunto = default, 
            global::System.String asset = default, 
            global::System.String color = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            IdGrupoTag = idGrupoTag;
            IdTag = idTag;
            NombreTag = nombreTag;
            RequiereValorAdjunto = requiereValorAdjunto;
            Asset = asset;
            Color = color;
        }

        public global::System.String __typename { get; }

        /// <summary>
        /// This class keeps no member list for IdGrupoTag, so grouping means scanning Tags and
        /// comparing IdGrupoTag values. Under == on Nullable&lt;Int32&gt;, a null IdGrupoTag equals
        /// only another null and never any number.
        /// </summary>
        public global::System.Nullable<global::System.Int32> IdGrupoTag { get; }

        public global::System.Nullable<global::System.Int32> IdTag { get; }

        public global::System.String NombreTag { get; }

        public global::System.Nullable<global::System.Boolean> RequiereValorAdjunto { get; }

        public global::System.String Asset { get; }

        public global::System.String Color { get; }
    }
}
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Condition record for the catalog's Condiciones list. Each instance carries its own
    /// StrDescripcionGrupo, so conditions that share an IntIdGrupoCondiciones may hold different
    /// texts, and nothing reconciles them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class Merlin_vw_BR_CondicionesData
    {
        public Merlin_vw_BR_CondicionesData(
            global::System.String __typename, 
            global::System.Nullable<global::System.Int32> intIdCondicion = default, 
            global::System.String strCondicion = default, 
            global::System.Nullable<global::System.Int32> intIdGrupoCondiciones = default, 
            global::System.String strDescripcionGrupo = default, 
            global::System.Nullable<global::System.Boolean> isValid = default, 
            EstadoProcesoData estadoValidar = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            IntIdCondicion = intIdCondicion;
            StrCondicion = strCondicion;
            IntIdGrupoCondiciones = intIdGrupoCondiciones;
            StrDescripcionGrupo = strDescripcionGrupo;
            IsValid = isValid;
            EstadoValidar = estadoValidar;
        }

        public global::System.String __typename { get; }

        public global::System.Nullable<global::System.Int32> IntIdCondicion { get; }

        public global::System.String StrCondicion { get; }

        public global::System.Nullable<global::System.Int32> IntIdGrupoCondiciones { get; }

        public global::System.String StrDescripcionGrupo { get; }

        /// <summary>
        /// IsValid and EstadoValidar are set independently, as in the other types with this pair. A
        /// record can report IsValid true while EstadoValidar is non-null, or false while it is
        /// null, so read both before deciding how to show the condition.
        /// </summary>
        public global::System.Nullable<global::System.Boolean> IsValid { get; }

        public EstadoProcesoData EstadoValidar { get; }
    }
}
