using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL;

[GeneratedCode("StrawberryShake", "15.1.15.0")]
public class EditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item
    : global::System.IEquatable<EditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item>
    , global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item
    , global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item
    , global::EvvaRex.UI.Blazor.GraphQL.IMerlin_BR_Condiciones_ItemCore
{
    public EditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item(
        int intIdCondicion,
        int intIdGrupoCondiciones,
        global::System.String strCondicion,
        bool isValid,
        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar estadoValidar)
    {
        IntIdCondicion = intIdCondicion;
        IntIdGrupoCondiciones = intIdGrupoCondiciones;
        StrCondicion = strCondicion;
        IsValid = isValid;
        EstadoValidar = estadoValidar;
    }

    public int IntIdCondicion { get; }

    public int IntIdGrupoCondiciones { get; }

    public global::System.String StrCondicion { get; }

    public bool IsValid { get; }

    public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar EstadoValidar { get; }

    public virtual global::System.Boolean Equals(
        global::EvvaRex.UI.Blazor.GraphQL.EditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        if (other.GetType() != this.GetType())
        {
            return false;
        }

        return
            global::System.Object.Equals(IntIdCondicion, other.IntIdCondicion) &&
            global::System.Object.Equals(IntIdGrupoCondiciones, other.IntIdGrupoCondiciones) &&
            ((StrCondicion is null && other.StrCondicion is null) ||
                (StrCondicion != null &&
                StrCondicion.Equals(other.StrCondicion))) &&
            global::System.Object.Equals(IsValid, other.IsValid) &&
            ((EstadoValidar is null && other.EstadoValidar is null) ||
                (EstadoValidar != null &&
                EstadoValidar.Equals(other.EstadoValidar)));
    }

    public override global::System.Boolean Equals(object? obj)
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

        return Equals((global::EvvaRex.UI.Blazor.GraphQL.EditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item)obj);
    }

    public override global::System.Int32 GetHashCode()
    {
        unchecked
        {
            int hash = 5;

            hash ^= 397 * IntIdCondicion.GetHashCode();
            hash ^= 397 * IntIdGrupoCondiciones.GetHashCode();
            if (StrCondicion != null)
            {
                hash ^= 397 * StrCondicion.GetHashCode();
            }
            hash ^= 397 * IsValid.GetHashCode();
            if (EstadoValidar != null)
            {
                hash ^= 397 * EstadoValidar.GetHashCode();
            }

            return hash;
        }
    }
}

[GeneratedCode("StrawberryShake", "15.1.15.0")]
public class EditItemFromOrder_EditItemFromOrder_EstadoValidar_ListaInconsistencias_InfoEstado
    : global::System.IEquatable<EditItemFromOrder_EditItemFromOrder_EstadoValidar_ListaInconsistencias_InfoEstado>
    , global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrder_EditItemFromOrder_EstadoValidar_ListaInconsistencias_InfoEstado
    , global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrder_EditItemFromOrder_EstadoValidar_ListaInconsistencias
    , global::EvvaRex.UI.Blazor.GraphQL.IInfoEstadoCore
{
    public EditItemFromOrder_EditItemFromOrder_EstadoValidar_ListaInconsistencias_InfoEstado(
        global::System.String descripcion,
        int errorCode,
        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia tipo)
    {
        Descripcion = descripcion;
        ErrorCode = errorCode;
        Tipo = tipo;
    }

    public global::System.String Descripcion { get; }

    public int ErrorCode { get; }

    public global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }

    public virtual global::System.Boolean Equals(
        global::EvvaRex.UI.Blazor.GraphQL.EditItemFromOrder_EditItemFromOrder_EstadoValidar_ListaInconsistencias_InfoEstado? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        if (other.GetType() != this.GetType())
        {
            return false;
        }

        return
            ((Descripcion is null && other.Descripcion is null) ||
                (Descripcion != null &&
                Descripcion.Equals(other.Descripcion))) &&
            global::System.Object.Equals(ErrorCode, other.ErrorCode) &&
            Tipo.Equals(other.Tipo);
    }

    public override global::System.Boolean Equals(object? obj)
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

        return Equals((global::EvvaRex.UI.Blazor.GraphQL.EditItemFromOrder_EditItemFromOrder_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
    }

    public override global::System.Int32 GetHashCode()
    {
        unchecked
        {
            int hash = 5;

            if (Descripcion != null)
            {
                hash ^= 397 * Descripcion.GetHashCode();
            }
            hash ^= 397 * ErrorCode.GetHashCode();
            hash ^= 397 * Tipo.GetHashCode();

            return hash;
        }
    }
}

[GeneratedCode("StrawberryShake", "15.1.15.0")]
public class EditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso
    : global::System.IEquatable<EditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso>
    , global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso
    , global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar
    , global::EvvaRex.UI.Blazor.GraphQL.IEstadoResult
{
    public EditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso(
        bool isValid,
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> listaInconsistencias)
    {
        IsValid = isValid;
        ListaInconsistencias = listaInconsistencias;
    }

    public bool IsValid { get; }

    public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

    public virtual global::System.Boolean Equals(
        global::EvvaRex.UI.Blazor.GraphQL.EditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        if (other.GetType() != this.GetType())
        {
            return false;
        }

        return
            global::System.Object.Equals(IsValid, other.IsValid) &&
            global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListaInconsistencias, other.ListaInconsistencias);
    }

    public override global::System.Boolean Equals(object? obj)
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

        return Equals((global::EvvaRex.UI.Blazor.GraphQL.EditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso)obj);
    }

    public override global::System.Int32 GetHashCode()
    {
        unchecked
        {
            int hash = 5;

            hash ^= 397 * IsValid.GetHashCode();
            if (ListaInconsistencias != null)
            {
                foreach (var item in ListaInconsistencias)
                {
                    if (item != null)
                    {
                        hash ^= 397 * item.GetHashCode();
                    }
                }
            }

            return hash;
        }
    }
}

[GeneratedCode("StrawberryShake", "15.1.15.0")]
public class EditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado
    : global::System.IEquatable<EditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado>
    , global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado
    , global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias
    , global::EvvaRex.UI.Blazor.GraphQL.IInfoEstadoCore
{
    public EditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado(
        global::System.String descripcion,
        int errorCode,
        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia tipo)
    {
        Descripcion = descripcion;
        ErrorCode = errorCode;
        Tipo = tipo;
    }

    public global::System.String Descripcion { get; }

    public int ErrorCode { get; }

    public global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }

    public virtual global::System.Boolean Equals(
        global::EvvaRex.UI.Blazor.GraphQL.EditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        if (other.GetType() != this.GetType())
        {
            return false;
        }

        return
            ((Descripcion is null && other.Descripcion is null) ||
                (Descripcion != null &&
                Descripcion.Equals(other.Descripcion))) &&
            global::System.Object.Equals(ErrorCode, other.ErrorCode) &&
            Tipo.Equals(other.Tipo);
    }

    public override global::System.Boolean Equals(object? obj)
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

        return Equals((global::EvvaRex.UI.Blazor.GraphQL.EditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
    }

    public override global::System.Int32 GetHashCode()
    {
        unchecked
        {
            int hash = 5;

            if (Descripcion != null)
            {
                hash ^= 397 * Descripcion.GetHashCode();
            }
            hash ^= 397 * ErrorCode.GetHashCode();
            hash ^= 397 * Tipo.GetHashCode();

            return hash;
        }
    }
}

[GeneratedCode("StrawberryShake", "15.1.15.0")]
public class AnularDocumento_AnularDocumento_DocModel
    : global::System.IEquatable<AnularDocumento_AnularDocumento_DocModel>
    , global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumento_AnularDocumento_DocModel
    , global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumento_AnularDocumento
    , global::EvvaRex.UI.Blazor.GraphQL.IDocModelCore
{
    public AnularDocumento_AnularDocumento_DocModel(
        global::System.String idDoc,
        int idUbicacion,
        decimal personId,
        global::EvvaRex.UI.Blazor.GraphQL.Modules module,
        bool isValid,
        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar estadoValidar,
        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo docInfo,
        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux encAux,
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja> movimientoCaja,
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle> detalle)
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

    public global::System.String IdDoc { get; }

    public int IdUbicacion { get; }

    public decimal PersonId { get; }

    public global::EvvaRex.UI.Blazor.GraphQL.Modules Module { get; }

    public bool IsValid { get; }

    public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar EstadoValidar { get; }

    public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo DocInfo { get; }

    public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux EncAux { get; }

    public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja> MovimientoCaja { get; }

    public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle> Detalle { get; }

    public virtual global::System.Boolean Equals(
        global::EvvaRex.UI.Blazor.GraphQL.AnularDocumento_AnularDocumento_DocModel? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        if (other.GetType() != this.GetType())
        {
            return false;
        }

        return
            ((IdDoc is null && other.IdDoc is null) ||
                (IdDoc != null &&
                IdDoc.Equals(other.IdDoc))) &&
            global::System.Object.Equals(IdUbicacion, other.IdUbicacion) &&
            global::System.Object.Equals(PersonId, other.PersonId) &&
            Module.Equals(other.Module) &&
            global::System.Object.Equals(IsValid, other.IsValid) &&
            ((EstadoValidar is null && other.EstadoValidar is null) ||
                (EstadoValidar != null &&
                EstadoValidar.Equals(other.EstadoValidar))) &&
            ((DocInfo is null && other.DocInfo is null) ||
                (DocInfo != null &&
                DocInfo.Equals(other.DocInfo))) &&
            ((EncAux is null && other.EncAux is null) ||
                (EncAux != null &&
                EncAux.Equals(other.EncAux))) &&
            global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(MovimientoCaja, other.MovimientoCaja) &&
            global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Detalle, other.Detalle);
    }

    public override global::System.Boolean Equals(object? obj)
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

        return Equals((global::EvvaRex.UI.Blazor.GraphQL.AnularDocumento_AnularDocumento_DocModel)obj);
    }

    public override global::System.Int32 GetHashCode()
    {
        unchecked
        {
            int hash = 5;

            if (IdDoc != null)
            {
                hash ^= 397 * IdDoc.GetHashCode();
            }
            hash ^= 397 * IdUbicacion.GetHashCode();
            hash ^= 397 * PersonId.GetHashCode();
            hash ^= 397 * Module.GetHashCode();
            hash ^= 397 * IsValid.GetHashCode();
            if (EstadoValidar != null)
            {
                hash ^= 397 * EstadoValidar.GetHashCode();
            }
            if (DocInfo != null)
            {
                hash ^= 397 * DocInfo.GetHashCode();
            }
            if (EncAux != null)
            {
                hash ^= 397 * EncAux.GetHashCode();
            }
            if (MovimientoCaja != null)
            {
                foreach (var item in MovimientoCaja)
                {
                    if (item != null)
                    {
                        hash ^= 397 * item.GetHashCode();
                    }
                }
            }
            if (Detalle != null)
            {
                foreach (var item in Detalle)
                {
                    if (item != null)
                    {
                        hash ^= 397 * item.GetHashCode();
                    }
                }
            }

            return hash;
        }
    }
}

[GeneratedCode("StrawberryShake", "15.1.15.0")]
public class AnularDocumento_AnularDocumento_EstadoValidar_EstadoProceso
    : global::System.IEquatable<AnularDocumento_AnularDocumento_EstadoValidar_EstadoProceso>
    , global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumento_AnularDocumento_EstadoValidar_EstadoProceso
    , global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumento_AnularDocumento_EstadoValidar
    , global::EvvaRex.UI.Blazor.GraphQL.IEstadoResult
{
    public AnularDocumento_AnularDocumento_EstadoValidar_EstadoProceso(
        bool isValid,
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> listaInconsistencias)
    {
        IsValid = isValid;
        ListaInconsistencias = listaInconsistencias;
    }

    public bool IsValid { get; }

    public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

    public virtual global::System.Boolean Equals(
        global::EvvaRex.UI.Blazor.GraphQL.AnularDocumento_AnularDocumento_EstadoValidar_EstadoProceso? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        if (other.GetType() != this.GetType())
        {
            return false;
        }

        return
            global::System.Object.Equals(IsValid, other.IsValid) &&
            global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListaInconsistencias, other.ListaInconsistencias);
    }

    public override global::System.Boolean Equals(object? obj)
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

        return Equals((global::EvvaRex.UI.Blazor.GraphQL.AnularDocumento_AnularDocumento_EstadoValidar_EstadoProceso)obj);
    }

    public override global::System.Int32 GetHashCode()
    {
        unchecked
        {
            int hash = 5;

            hash ^= 397 * IsValid.GetHashCode();
            if (ListaInconsistencias != null)
            {
                foreach (var item in ListaInconsistencias)
                {
                    if (item != null)
                    {
                        hash ^= 397 * item.GetHashCode();
                    }
                }
            }

            return hash;
        }
    }
}

[GeneratedCode("StrawberryShake", "15.1.15.0")]
public class AnularDocumento_AnularDocumento_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc
    : global::System.IEquatable<AnularDocumento_AnularDocumento_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc>
    , global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumento_AnularDocumento_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc
    , global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumento_AnularDocumento_DocInfo
    , global::EvvaRex.UI.Blazor.GraphQL.IMerlin_MovimientoDocumentosFacturacion_EncCore
{
    public AnularDocumento_AnularDocumento_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc(
        global::System.String strIdDocumento,
        bool esDummie,
        global::System.DateTimeOffset? datFechaDocumento,
        decimal numDocumentonumero,
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets> tickets)
    {
        StrIdDocumento = strIdDocumento;
        EsDummie = esDummie;
        DatFechaDocumento = datFechaDocumento;
        NumDocumentonumero = numDocumentonumero;
        Tickets = tickets;
    }

    public global::System.String StrIdDocumento { get; }

    public bool EsDummie { get; }

    public global::System.DateTimeOffset? DatFechaDocumento { get; }

    public decimal NumDocumentonumero { get; }

    public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets> Tickets { get; }

    public virtual global::System.Boolean Equals(
        global::EvvaRex.UI.Blazor.GraphQL.AnularDocumento_AnularDocumento_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        if (other.GetType() != this.GetType())
        {
            return false;
        }

        return
            ((StrIdDocumento is null && other.StrIdDocumento is null) ||
                (StrIdDocumento != null &&
                StrIdDocumento.Equals(other.StrIdDocumento))) &&
            global::System.Object.Equals(EsDummie, other.EsDummie) &&
            ((!DatFechaDocumento.HasValue && !other.DatFechaDocumento.HasValue) ||
                (DatFechaDocumento.HasValue &&
                DatFechaDocumento.Equals(other.DatFechaDocumento))) &&
            global::System.Object.Equals(NumDocumentonumero, other.NumDocumentonumero) &&
            global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Tickets, other.Tickets);
    }

    public override global::System.Boolean Equals(object? obj)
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

        return Equals((global::EvvaRex.UI.Blazor.GraphQL.AnularDocumento_AnularDocumento_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc)obj);
    }

    public override global::System.Int32 GetHashCode()
    {
        unchecked
        {
            int hash = 5;

            if (StrIdDocumento != null)
            {
                hash ^= 397 * StrIdDocumento.GetHashCode();
            }
            hash ^= 397 * EsDummie.GetHashCode();
            if (DatFechaDocumento != null)
            {
                hash ^= 397 * DatFechaDocumento.GetHashCode();
            }
            hash ^= 397 * NumDocumentonumero.GetHashCode();
            if (Tickets != null)
            {
                foreach (var item in Tickets)
                {
                    if (item != null)
                    {
                        hash ^= 397 * item.GetHashCode();
                    }
                }
            }

            return hash;
        }
    }
}

[GeneratedCode("StrawberryShake", "15.1.15.0")]
public class AnularDocumento_AnularDocumento_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc
    : global::System.IEquatable<AnularDocumento_AnularDocumento_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc>
    , global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumento_AnularDocumento_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc
    , global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumento_AnularDocumento_EncAux
    , global::EvvaRex.UI.Blazor.GraphQL.IMerlin_MovimientoDocumentos_Pedidos_EncCore
{
    public AnularDocumento_AnularDocumento_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc(
        int intIdModeloCaptura,
        short? intIdEstadoPedido,
        int idFlujoDetalle,
        bool aprobado)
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

    public virtual global::System.Boolean Equals(
        global::EvvaRex.UI.Blazor.GraphQL.AnularDocumento_AnularDocumento_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        if (other.GetType() != this.GetType())
        {
            return false;
        }

        return
            global::System.Object.Equals(IntIdModeloCaptura, other.IntIdModeloCaptura) &&
            global::System.Object.Equals(IntIdEstadoPedido, other.IntIdEstadoPedido) &&
            global::System.Object.Equals(IdFlujoDetalle, other.IdFlujoDetalle) &&
            global::System.Object.Equals(Aprobado, other.Aprobado);
    }

    public override global::System.Boolean Equals(object? obj)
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

        return Equals((global::EvvaRex.UI.Blazor.GraphQL.AnularDocumento_AnularDocumento_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc)obj);
    }

    public override global::System.Int32 GetHashCode()
    {
        unchecked
        {
            int hash = 5;

            hash ^= 397 * IntIdModeloCaptura.GetHashCode();
            if (IntIdEstadoPedido != null)
            {
                hash ^= 397 * IntIdEstadoPedido.GetHashCode();
            }
            hash ^= 397 * IdFlujoDetalle.GetHashCode();
            hash ^= 397 * Aprobado.GetHashCode();

            return hash;
        }
    }
}
