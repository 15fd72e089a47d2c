using System;
using System.CodeDom.Compiler;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using StrawberryShake;
using StrawberryShake.Razor;
using StrawberryShake.Serialization;
using StrawberryShake.Transport.Http;
using StrawberryShake.Transport.WebSockets;
using CT = System.Threading.CancellationToken;
namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido
        : global::System.IEquatable<AnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido>
        , IAnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido
    {
        public AnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido(
            global::System.String? strIdDocumento
            , global::System.Decimal numIdTransaccion
            , global::System.Int32 intIdCondicion
            , global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item   merlin_BR_Condiciones_Item
            )
        {
            StrIdDocumento = strIdDocumento;
            NumIdTransaccion = numIdTransaccion;
            IntIdCondicion = intIdCondicion;
            Merlin_BR_Condiciones_Item = merlin_BR_Condiciones_Item;
        }
        public global::System.String? StrIdDocumento { get; }
        public global::System.Decimal NumIdTransaccion { get; }
        public global::System.Int32 IntIdCondicion { get; }
        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item   Merlin_BR_Condiciones_Item { get; }

        public virtual global::System.Boolean Equals(AnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido? other)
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

            return (StrIdDocumento == null && other.StrIdDocumento == null || StrIdDocumento != null && StrIdDocumento.Equals(other.StrIdDocumento))
                && global::System.Object.Equals(NumIdTransaccion, other.NumIdTransaccion)
                && global::System.Object.Equals(IntIdCondicion, other.IntIdCondicion)
                && (Merlin_BR_Condiciones_Item == null && other.Merlin_BR_Condiciones_Item == null || Merlin_BR_Condiciones_Item != null && Merlin_BR_Condiciones_Item.Equals(other.Merlin_BR_Condiciones_Item));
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

            return Equals((AnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            var __hashCode = 5 ;
            if(StrIdDocumento != null)
            {
                __hashCode ^= 397 * StrIdDocumento.GetHashCode();
            }
            __hashCode ^= 397 * NumIdTransaccion.GetHashCode();
            __hashCode ^= 397 * IntIdCondicion.GetHashCode();
            if(Merlin_BR_Condiciones_Item != null)
            {
                __hashCode ^= 397 * Merlin_BR_Condiciones_Item.GetHashCode();
            }
            return __hashCode;
        }

    }

    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AnularDocumento_AnularDocumento_Detalle_EstadoValidar_EstadoProceso
        : global::System.IEquatable<AnularDocumento_AnularDocumento_Detalle_EstadoValidar_EstadoProceso>
        , IAnularDocumento_AnularDocumento_Detalle_EstadoValidar_EstadoProceso
    {
        public AnularDocumento_AnularDocumento_Detalle_EstadoValidar_EstadoProceso(
            global::System.Boolean isValid
            , global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>   listaInconsistencias
            )
        {
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }
        public global::System.Boolean IsValid { get; }
        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>   ListaInconsistencias { get; }

        public virtual global::System.Boolean Equals(AnularDocumento_AnularDocumento_Detalle_EstadoValidar_EstadoProceso? other)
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

            return global::System.Object.Equals(IsValid, other.IsValid)
                && global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListaInconsistencias, other.ListaInconsistencias);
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

            return Equals((AnularDocumento_AnularDocumento_Detalle_EstadoValidar_EstadoProceso)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            var __hashCode = 5 ;
            __hashCode ^= 397 * IsValid.GetHashCode();
            if(ListaInconsistencias != null)
            {
                foreach(var __item in ListaInconsistencias)
                {
                    if(__item != null)
                    {
                        __hashCode ^= 397 * __item.GetHashCode();
                    }
                }
            }
            return __hashCode;
        }

    }

    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AnularDocumento_AnularDocumento_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo
        : global::System.IEquatable<AnularDocumento_AnularDocumento_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo>
        , IAnularDocumento_AnularDocumento_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo
    {
        public AnularDocumento_AnularDocumento_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo(
            global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags   flag
            , global::System.Boolean supervisable
            , global::System.String? askText
            , global::System.Double ticketId
            )
        {
            Flag = flag;
            Supervisable = supervisable;
            AskText = askText;
            TicketId = ticketId;
        }
        public global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags   Flag { get; }
        public global::System.Boolean Supervisable { get; }
        public global::System.String? AskText { get; }
        public global::System.Double TicketId { get; }

        public virtual global::System.Boolean Equals(AnularDocumento_AnularDocumento_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo? other)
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

            return Flag.Equals(other.Flag)
                && global::System.Object.Equals(Supervisable, other.Supervisable)
                && (AskText == null && other.AskText == null || AskText != null && AskText.Equals(other.AskText))
                && global::System.Object.Equals(TicketId, other.TicketId);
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

            return Equals((AnularDocumento_AnularDocumento_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            var __hashCode = 5 ;
            __hashCode ^= 397 * Flag.GetHashCode();
            __hashCode ^= 397 * Supervisable.GetHashCode();
            if(AskText != null)
            {
                __hashCode ^= 397 * AskText.GetHashCode();
            }
            __hashCode ^= 397 * TicketId.GetHashCode();
            return __hashCode;
        }

    }

    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AnularDocumento_AnularDocumento_DocInfo_Tickets_EstadoValidar_EstadoProceso
        : global::System.IEquatable<AnularDocumento_AnularDocumento_DocInfo_Tickets_EstadoValidar_EstadoProceso>
        , IAnularDocumento_AnularDocumento_DocInfo_Tickets_EstadoValidar_EstadoProceso
    {
        public AnularDocumento_AnularDocumento_DocInfo_Tickets_EstadoValidar_EstadoProceso(
            global::System.Boolean isValid
            , global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>   listaInconsistencias
            )
        {
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }
        public global::System.Boolean IsValid { get; }
        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>   ListaInconsistencias { get; }

        public virtual global::System.Boolean Equals(AnularDocumento_AnularDocumento_DocInfo_Tickets_EstadoValidar_EstadoProceso? other)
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

            return global::System.Object.Equals(IsValid, other.IsValid)
                && global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListaInconsistencias, other.ListaInconsistencias);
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

            return Equals((AnularDocumento_AnularDocumento_DocInfo_Tickets_EstadoValidar_EstadoProceso)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            var __hashCode = 5 ;
            __hashCode ^= 397 * IsValid.GetHashCode();
            if(ListaInconsistencias != null)
            {
                foreach(var __item in ListaInconsistencias)
                {
                    if(__item != null)
                    {
                        __hashCode ^= 397 * __item.GetHashCode();
                    }
                }
            }
            return __hashCode;
        }

    }

    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AnularDocumento_AnularDocumento_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado
        : global::System.IEquatable<AnularDocumento_AnularDocumento_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado>
        , IAnularDocumento_AnularDocumento_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        public AnularDocumento_AnularDocumento_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado(
            global::System.String? descripcion
            , global::System.Int32 errorCode
            , global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia   tipo
            )
        {
            Descripcion = descripcion;
            ErrorCode = errorCode;
            Tipo = tipo;
        }
        public global::System.String? Descripcion { get; }
        public global::System.Int32 ErrorCode { get; }
        public global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia   Tipo { get; }

        public virtual global::System.Boolean Equals(AnularDocumento_AnularDocumento_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado? other)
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

            return (Descripcion == null && other.Descripcion == null || Descripcion != null && Descripcion.Equals(other.Descripcion))
                && global::System.Object.Equals(ErrorCode, other.ErrorCode)
                && Tipo.Equals(other.Tipo);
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

            return Equals((AnularDocumento_AnularDocumento_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            var __hashCode = 5 ;
            if(Descripcion != null)
            {
                __hashCode ^= 397 * Descripcion.GetHashCode();
            }
            __hashCode ^= 397 * ErrorCode.GetHashCode();
            __hashCode ^= 397 * Tipo.GetHashCode();
            return __hashCode;
        }

    }

    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AnularDocumento_AnularDocumento_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion
        : global::System.IEquatable<AnularDocumento_AnularDocumento_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion>
        , IAnularDocumento_AnularDocumento_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion
    {
        public AnularDocumento_AnularDocumento_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion(
            global::System.Decimal numIdConcepto
            , global::System.String? strDescripcionConcepto
            , global::System.Decimal? numIdgrupoProducto
            , global::System.Int32? intIdUM
            , global::System.Int32 intTipoEspecialItem
            , global::System.Boolean bitEsMaterialDeEmpaque
            , global::System.Boolean bitPermiteDesctoComercial
            , global::System.Boolean bitTieneCondiciones_BR
            , global::System.Int32? intIdGrupoCondiciones
            , global::System.Boolean bitSiempreEditar_BR
            , global::System.Decimal? numIdQuickList
            , global::System.Boolean bitGenerarOPAlvender
            , global::System.Int32? intIdTiempo
            , global::System.Boolean bitCapturaPeso
            , global::System.Boolean requiereRegistroHuesped
            , global::System.Boolean inactivo
            , global::System.Boolean requiereLote
            , global::System.Boolean bitProducido
            , global::System.Int32? idTagAdiciones
            , global::System.Boolean esTarifaHospedaje
            , global::System.Boolean bitDescuentoComercialManual
            , global::System.String? strSearchKey
            , global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos?   merlin_ConceptosFacturacion_Grupos
            )
        {
            NumIdConcepto = numIdConcepto;
            StrDescripcionConcepto = strDescripcionConcepto;
            NumIdgrupoProducto = numIdgrupoProducto;
            IntIdUM = intIdUM;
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
            IdTagAdiciones = idTagAdiciones;
            EsTarifaHospedaje = esTarifaHospedaje;
            BitDescuentoComercialManual = bitDescuentoComercialManual;
            StrSearchKey = strSearchKey;
            Merlin_ConceptosFacturacion_Grupos = merlin_ConceptosFacturacion_Grupos;
        }
        public global::System.Decimal NumIdConcepto { get; }
        public global::System.String? StrDescripcionConcepto { get; }
        public global::System.Decimal? NumIdgrupoProducto { get; }
        public global::System.Int32? IntIdUM { get; }
        public global::System.Int32 IntTipoEspecialItem { get; }
        public global::System.Boolean BitEsMaterialDeEmpaque { get; }
        public global::System.Boolean BitPermiteDesctoComercial { get; }
        public global::System.Boolean BitTieneCondiciones_BR { get; }
        public global::System.Int32? IntIdGrupoCondiciones { get; }
        public global::System.Boolean BitSiempreEditar_BR { get; }
        public global::System.Decimal? NumIdQuickList { get; }
        public global::System.Boolean BitGenerarOPAlvender { get; }
        public global::System.Int32? IntIdTiempo { get; }
        public global::System.Boolean BitCapturaPeso { get; }
        public global::System.Boolean RequiereRegistroHuesped { get; }
        public global::System.Boolean Inactivo { get; }
        public global::System.Boolean RequiereLote { get; }
        public global::System.Boolean BitProducido { get; }
        public global::System.Int32? IdTagAdiciones { get; }
        public global::System.Boolean EsTarifaHospedaje { get; }
        public global::System.Boolean BitDescuentoComercialManual { get; }
        public global::System.String? StrSearchKey { get; }
        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos?   Merlin_ConceptosFacturacion_Grupos { get; }

        public virtual global::System.Boolean Equals(AnularDocumento_AnularDocumento_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion? other)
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

            return global::System.Object.Equals(NumIdConcepto, other.NumIdConcepto)
                && (StrDescripcionConcepto == null && other.StrDescripcionConcepto == null || StrDescripcionConcepto != null && StrDescripcionConcepto.Equals(other.StrDescripcionConcepto))
                && global::System.Object.Equals(NumIdgrupoProducto, other.NumIdgrupoProducto)
                && global::System.Object.Equals(IntIdUM, other.IntIdUM)
                && global::System.Object.Equals(IntTipoEspecialItem, other.IntTipoEspecialItem)
                && global::System.Object.Equals(BitEsMaterialDeEmpaque, other.BitEsMaterialDeEmpaque)
                && global::System.Object.Equals(BitPermiteDesctoComercial, other.BitPermiteDesctoComercial)
                && global::System.Object.Equals(BitTieneCondiciones_BR, other.BitTieneCondiciones_BR)
                && global::System.Object.Equals(IntIdGrupoCondiciones, other.IntIdGrupoCondiciones)
                && global::System.Object.Equals(BitSiempreEditar_BR, other.BitSiempreEditar_BR)
                && global::System.Object.Equals(NumIdQuickList, other.NumIdQuickList)
                && global::System.Object.Equals(BitGenerarOPAlvender, other.BitGenerarOPAlvender)
                && global::System.Object.Equals(IntIdTiempo, other.IntIdTiempo)
                && global::System.Object.Equals(BitCapturaPeso, other.BitCapturaPeso)
                && global::System.Object.Equals(RequiereRegistroHuesped, other.RequiereRegistroHuesped)
                && global::System.Object.Equals(Inactivo, other.Inactivo)
                && global::System.Object.Equals(RequiereLote, other.RequiereLote)
                && global::System.Object.Equals(BitProducido, other.BitProducido)
                && global::System.Object.Equals(IdTagAdiciones, other.IdTagAdiciones)
                && global::System.Object.Equals(EsTarifaHospedaje, other.EsTarifaHospedaje)
                && global::System.Object.Equals(BitDescuentoComercialManual, other.BitDescuentoComercialManual)
                && (StrSearchKey == null && other.StrSearchKey == null || StrSearchKey != null && StrSearchKey.Equals(other.StrSearchKey))
                && (Merlin_ConceptosFacturacion_Grupos == null && other.Merlin_ConceptosFacturacion_Grupos == null || Merlin_ConceptosFacturacion_Grupos != null && Merlin_ConceptosFacturacion_Grupos.Equals(other.Merlin_ConceptosFacturacion_Grupos));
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

            return Equals((AnularDocumento_AnularDocumento_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            var __hashCode = 5 ;
            __hashCode ^= 397 * NumIdConcepto.GetHashCode();
            if(StrDescripcionConcepto != null)
            {
                __hashCode ^= 397 * StrDescripcionConcepto.GetHashCode();
            }
            if(NumIdgrupoProducto != null)
            {
                __hashCode ^= 397 * NumIdgrupoProducto.GetHashCode();
            }
            if(IntIdUM != null)
            {
                __hashCode ^= 397 * IntIdUM.GetHashCode();
            }
            __hashCode ^= 397 * IntTipoEspecialItem.GetHashCode();
            __hashCode ^= 397 * BitEsMaterialDeEmpaque.GetHashCode();
            __hashCode ^= 397 * BitPermiteDesctoComercial.GetHashCode();
            __hashCode ^= 397 * BitTieneCondiciones_BR.GetHashCode();
            if(IntIdGrupoCondiciones != null)
            {
                __hashCode ^= 397 * IntIdGrupoCondiciones.GetHashCode();
            }
            __hashCode ^= 397 * BitSiempreEditar_BR.GetHashCode();
            if(NumIdQuickList != null)
            {
                __hashCode ^= 397 * NumIdQuickList.GetHashCode();
            }
            __hashCode ^= 397 * BitGenerarOPAlvender.GetHashCode();
            if(IntIdTiempo != null)
            {
                __hashCode ^= 397 * IntIdTiempo.GetHashCode();
            }
            __hashCode ^= 397 * BitCapturaPeso.GetHashCode();
            __hashCode ^= 397 * RequiereRegistroHuesped.GetHashCode();
            __hashCode ^= 397 * Inactivo.GetHashCode();
            __hashCode ^= 397 * RequiereLote.GetHashCode();
            __hashCode ^= 397 * BitProducido.GetHashCode();
            if(IdTagAdiciones != null)
            {
                __hashCode ^= 397 * IdTagAdiciones.GetHashCode();
            }
            __hashCode ^= 397 * EsTarifaHospedaje.GetHashCode();
            __hashCode ^= 397 * BitDescuentoComercialManual.GetHashCode();
            if(StrSearchKey != null)
            {
                __hashCode ^= 397 * StrSearchKey.GetHashCode();
            }
            if(Merlin_ConceptosFacturacion_Grupos != null)
            {
                __hashCode ^= 397 * Merlin_ConceptosFacturacion_Grupos.GetHashCode();
            }
            return __hashCode;
        }

    }

    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item
        : global::System.IEquatable<AnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item>
        , IAnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item
    {
        public AnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item(
            global::System.Int32 intIdCondicion
            , global::System.Int32 intIdGrupoCondiciones
            , global::System.String? strCondicion
            , global::System.Boolean isValid
            , global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar?   estadoValidar
            )
        {
            IntIdCondicion = intIdCondicion;
            IntIdGrupoCondiciones = intIdGrupoCondiciones;
            StrCondicion = strCondicion;
            IsValid = isValid;
            EstadoValidar = estadoValidar;
        }
        public global::System.Int32 IntIdCondicion { get; }
        public global::System.Int32 IntIdGrupoCondiciones { get; }
        public global::System.String? StrCondicion { get; }
        public global::System.Boolean IsValid { get; }
        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar?   EstadoValidar { get; }

        public virtual global::System.Boolean Equals(AnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item? other)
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

            return global::System.Object.Equals(IntIdCondicion, other.IntIdCondicion)
                && global::System.Object.Equals(IntIdGrupoCondiciones, other.IntIdGrupoCondiciones)
                && (StrCondicion == null && other.StrCondicion == null || StrCondicion != null && StrCondicion.Equals(other.StrCondicion))
                && global::System.Object.Equals(IsValid, other.IsValid)
                && (EstadoValidar == null && other.EstadoValidar == null || EstadoValidar != null && EstadoValidar.Equals(other.EstadoValidar));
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

            return Equals((AnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            var __hashCode = 5 ;
            __hashCode ^= 397 * IntIdCondicion.GetHashCode();
            __hashCode ^= 397 * IntIdGrupoCondiciones.GetHashCode();
            if(StrCondicion != null)
            {
                __hashCode ^= 397 * StrCondicion.GetHashCode();
            }
            __hashCode ^= 397 * IsValid.GetHashCode();
            if(EstadoValidar != null)
            {
                __hashCode ^= 397 * EstadoValidar.GetHashCode();
            }
            return __hashCode;
        }

    }

    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AnularDocumento_AnularDocumento_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado
        : global::System.IEquatable<AnularDocumento_AnularDocumento_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado>
        , IAnularDocumento_AnularDocumento_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        public AnularDocumento_AnularDocumento_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado(
            global::System.String? descripcion
            , global::System.Int32 errorCode
            , global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia   tipo
            )
        {
            Descripcion = descripcion;
            ErrorCode = errorCode;
            Tipo = tipo;
        }
        public global::System.String? Descripcion { get; }
        public global::System.Int32 ErrorCode { get; }
        public global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia   Tipo { get; }

        public virtual global::System.Boolean Equals(AnularDocumento_AnularDocumento_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado? other)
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

            return (Descripcion == null && other.Descripcion == null || Descripcion != null && Descripcion.Equals(other.Descripcion))
                && global::System.Object.Equals(ErrorCode, other.ErrorCode)
                && Tipo.Equals(other.Tipo);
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

            return Equals((AnularDocumento_AnularDocumento_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            var __hashCode = 5 ;
            if(Descripcion != null)
            {
                __hashCode ^= 397 * Descripcion.GetHashCode();
            }
            __hashCode ^= 397 * ErrorCode.GetHashCode();
            __hashCode ^= 397 * Tipo.GetHashCode();
            return __hashCode;
        }

    }

    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AnularDocumento_AnularDocumento_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado
        : global::System.IEquatable<AnularDocumento_AnularDocumento_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado>
        , IAnularDocumento_AnularDocumento_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        public AnularDocumento_AnularDocumento_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado(
            global::System.String? descripcion
            , global::System.Int32 errorCode
            , global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia   tipo
            )
        {
            Descripcion = descripcion;
            ErrorCode = errorCode;
            Tipo = tipo;
        }
        public global::System.String? Descripcion { get; }
        public global::System.Int32 ErrorCode { get; }
        public global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia   Tipo { get; }

        public virtual global::System.Boolean Equals(AnularDocumento_AnularDocumento_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado? other)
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

            return (Descripcion == null && other.Descripcion == null || Descripcion != null && Descripcion.Equals(other.Descripcion))
                && global::System.Object.Equals(ErrorCode, other.ErrorCode)
                && Tipo.Equals(other.Tipo);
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

            return Equals((AnularDocumento_AnularDocumento_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            var __hashCode = 5 ;
            if(Descripcion != null)
            {
                __hashCode ^= 397 * Descripcion.GetHashCode();
            }
            __hashCode ^= 397 * ErrorCode.GetHashCode();
            __hashCode ^= 397 * Tipo.GetHashCode();
            return __hashCode;
        }

    }
}
