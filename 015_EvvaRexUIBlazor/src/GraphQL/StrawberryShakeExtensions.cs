#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado>, global::EvvaRex.UI.Blazor.GraphQL.IAgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado, global::EvvaRex.UI.Blazor.GraphQL.IAgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_EstadoValidar_ListaInconsistencias, global::EvvaRex.UI.Blazor.GraphQL.IInfoEstadoCore
    {
        public AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado(string? descripcion, int errorCode, global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia tipo)
        {
            Descripcion = descripcion;
            ErrorCode = errorCode;
            Tipo = tipo;
        }

        public string? Descripcion { get; }

        public int ErrorCode { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }

        public virtual bool Equals(AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado? other)
        {
            if (other == null)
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

            return (Descripcion == null && other.Descripcion == null ||
                Descripcion != null && Descripcion.Equals(other.Descripcion)) &&
                object.Equals(ErrorCode, other.ErrorCode) &&
                Tipo.Equals(other.Tipo);
        }

        public override bool Equals(object? obj)
        {
            if (obj == null)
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

            return Equals((AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        public override int GetHashCode()
        {
            int rHash = 5;
            if (Descripcion != null)
            {
                rHash ^= 397 * Descripcion.GetHashCode();
            }
            rHash ^= 397 * ErrorCode.GetHashCode();
            rHash ^= 397 * Tipo.GetHashCode();
            return rHash;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso>, global::EvvaRex.UI.Blazor.GraphQL.IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso, global::EvvaRex.UI.Blazor.GraphQL.IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar, global::EvvaRex.UI.Blazor.GraphQL.IEstadoResult
    {
        public AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso(
            bool isValid,
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? listaInconsistencias)
        {
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }

        public bool IsValid { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? ListaInconsistencias { get; }

        public virtual bool Equals(AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso? other)
        {
            if (other == null)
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

            return object.Equals(IsValid, other.IsValid) &&
                StrawberryShake.Internal.ComparisonHelper.SequenceEqual(
                    ListaInconsistencias,
                    other.ListaInconsistencias);
        }

        public override bool Equals(object? obj)
        {
            if (obj == null)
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

            return Equals((AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso)obj);
        }

        public override int GetHashCode()
        {
            int rHash = 5;
            rHash ^= 397 * IsValid.GetHashCode();
            if (ListaInconsistencias != null)
            {
                foreach (var item in ListaInconsistencias)
                {
                    if (item != null)
                    {
                        rHash ^= 397 * item.GetHashCode();
                    }
                }
            }
            return rHash;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado>, global::EvvaRex.UI.Blazor.GraphQL.IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado, global::EvvaRex.UI.Blazor.GraphQL.IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias, global::EvvaRex.UI.Blazor.GraphQL.IInfoEstadoCore
    {
        public AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado(string? descripcion, int errorCode, global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia tipo)
        {
            Descripcion = descripcion;
            ErrorCode = errorCode;
            Tipo = tipo;
        }

        public string? Descripcion { get; }

        public int ErrorCode { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }

        public virtual bool Equals(AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado? other)
        {
            if (other == null)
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

            return (Descripcion == null && other.Descripcion == null ||
                Descripcion != null && Descripcion.Equals(other.Descripcion)) &&
                object.Equals(ErrorCode, other.ErrorCode) &&
                Tipo.Equals(other.Tipo);
        }

        public override bool Equals(object? obj)
        {
            if (obj == null)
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

            return Equals((AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        public override int GetHashCode()
        {
            int rHash = 5;
            if (Descripcion != null)
            {
                rHash ^= 397 * Descripcion.GetHashCode();
            }
            rHash ^= 397 * ErrorCode.GetHashCode();
            rHash ^= 397 * Tipo.GetHashCode();
            return rHash;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ConfirmarPedidoAbh_ConfirmarPedidoAbh_InfoUbicacion : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.ConfirmarPedidoAbh_ConfirmarPedidoAbh_InfoUbicacion>, global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh_InfoUbicacion, global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh
    {
        public ConfirmarPedidoAbh_ConfirmarPedidoAbh_InfoUbicacion(
            string? idUltimaFactura,
            bool isValid,
            global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar estadoValidar,
            global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh_Ubicacion? ubicacion)
        {
            IdUltimaFactura = idUltimaFactura;
            IsValid = isValid;
            EstadoValidar = estadoValidar;
            Ubicacion = ubicacion;
        }

        public string? IdUltimaFactura { get; }

        public bool IsValid { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar EstadoValidar { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh_Ubicacion? Ubicacion { get; }

        public virtual bool Equals(ConfirmarPedidoAbh_ConfirmarPedidoAbh_InfoUbicacion? other)
        {
            if (other == null)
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

            return (IdUltimaFactura == null && other.IdUltimaFactura == null ||
                IdUltimaFactura != null && IdUltimaFactura.Equals(other.IdUltimaFactura)) &&
                object.Equals(IsValid, other.IsValid) &&
                (EstadoValidar == null && other.EstadoValidar == null ||
                EstadoValidar != null && EstadoValidar.Equals(other.EstadoValidar)) &&
                (Ubicacion == null && other.Ubicacion == null ||
                Ubicacion != null && Ubicacion.Equals(other.Ubicacion));
        }

        public override bool Equals(object? obj)
        {
            if (obj == null)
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

            return Equals((ConfirmarPedidoAbh_ConfirmarPedidoAbh_InfoUbicacion)obj);
        }

        public override int GetHashCode()
        {
            int rHash = 5;
            if (IdUltimaFactura != null)
            {
                rHash ^= 397 * IdUltimaFactura.GetHashCode();
            }
            rHash ^= 397 * IsValid.GetHashCode();
            if (EstadoValidar != null)
            {
                rHash ^= 397 * EstadoValidar.GetHashCode();
            }
            if (Ubicacion != null)
            {
                rHash ^= 397 * Ubicacion.GetHashCode();
            }
            return rHash;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar_EstadoProceso : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.ConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar_EstadoProceso>, global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar_EstadoProceso, global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar, global::EvvaRex.UI.Blazor.GraphQL.IEstadoResult
    {
        public ConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar_EstadoProceso(
            bool isValid,
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? listaInconsistencias)
        {
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }

        public bool IsValid { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? ListaInconsistencias { get; }

        public virtual bool Equals(ConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar_EstadoProceso? other)
        {
            if (other == null)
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

            return object.Equals(IsValid, other.IsValid) &&
                StrawberryShake.Internal.ComparisonHelper.SequenceEqual(
                    ListaInconsistencias,
                    other.ListaInconsistencias);
        }

        public override bool Equals(object? obj)
        {
            if (obj == null)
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

            return Equals((ConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar_EstadoProceso)obj);
        }

        public override int GetHashCode()
        {
            int rHash = 5;
            rHash ^= 397 * IsValid.GetHashCode();
            if (ListaInconsistencias != null)
            {
                foreach (var item in ListaInconsistencias)
                {
                    if (item != null)
                    {
                        rHash ^= 397 * item.GetHashCode();
                    }
                }
            }
            return rHash;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ConfirmarPedidoAbh_ConfirmarPedidoAbh_Ubicacion_Merlin_BR_Mesas : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.ConfirmarPedidoAbh_ConfirmarPedidoAbh_Ubicacion_Merlin_BR_Mesas>, global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh_Ubicacion_Merlin_BR_Mesas, global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh_Ubicacion, global::EvvaRex.UI.Blazor.GraphQL.IMesaCore
    {
        public ConfirmarPedidoAbh_ConfirmarPedidoAbh_Ubicacion_Merlin_BR_Mesas(
            int intIdMesa,
            int intIdUbicacion,
            string? strNombreMesa,
            bool bitAbierta,
            bool bitBloqueada,
            bool bitDomicilio,
            bool bitFacturada,
            decimal numIdTercero,
            string? strUsuarioBloquea,
            string? strEstacionBloquea,
            string? strIdBloqueo,
            global::System.DateTimeOffset datFechaUltimoCambio,
            int? intNumeroPersonasReales,
            int? tagEstado,
            int? tagTipoUbicacion,
            bool esSeleccionable,
            string? colorDelModo,
            bool locked,
            string? lockedFor,
            string? lockedFrom,
            string? lockId)
        {
            IntIdMesa = intIdMesa;
            IntIdUbicacion = intIdUbicacion;
            StrNombreMesa = strNombreMesa;
            BitAbierta = bitAbierta;
            BitBloqueada = bitBloqueada;
            BitDomicilio = bitDomicilio;
            BitFacturada = bitFacturada;
            NumIdTercero = numIdTercero;
            StrUsuarioBloquea = strUsuarioBloquea;
            StrEstacionBloquea = strEstacionBloquea;
            StrIdBloqueo = strIdBloqueo;
            DatFechaUltimoCambio = datFechaUltimoCambio;
            IntNumeroPersonasReales = intNumeroPersonasReales;
            TagEstado = tagEstado;
            TagTipoUbicacion = tagTipoUbicacion;
            EsSeleccionable = esSeleccionable;
            ColorDelModo = colorDelModo;
            Locked = locked;
            LockedFor = lockedFor;
            LockedFrom = lockedFrom;
            LockId = lockId;
        }

        public int IntIdMesa { get; }

        public int IntIdUbicacion { get; }

        public string? StrNombreMesa { get; }

        public bool BitAbierta { get; }

        public bool BitBloqueada { get; }

        public bool BitDomicilio { get; }

        public bool BitFacturada { get; }

        public decimal NumIdTercero { get; }

        public string? StrUsuarioBloquea { get; }

        public string? StrEstacionBloquea { get; }

        public string? StrIdBloqueo { get; }

        public global::System.DateTimeOffset DatFechaUltimoCambio { get; }

        public int? IntNumeroPersonasReales { get; }

        public int? TagEstado { get; }

        public int? TagTipoUbicacion { get; }

        public bool EsSeleccionable { get; }

        public string? ColorDelModo { get; }

        public bool Locked { get; }

        public string? LockedFor { get; }

        public string? LockedFrom { get; }

        public string? LockId { get; }

        public virtual bool Equals(ConfirmarPedidoAbh_ConfirmarPedidoAbh_Ubicacion_Merlin_BR_Mesas? other)
        {
            if (other == null)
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

            return object.Equals(IntIdMesa, other.IntIdMesa) &&
                object.Equals(IntIdUbicacion, other.IntIdUbicacion) &&
                (StrNombreMesa == null && other.StrNombreMesa == null ||
                StrNombreMesa != null && StrNombreMesa.Equals(other.StrNombreMesa)) &&
                object.Equals(BitAbierta, other.BitAbierta) &&
                object.Equals(BitBloqueada, other.BitBloqueada) &&
                object.Equals(BitDomicilio, other.BitDomicilio) &&
                object.Equals(BitFacturada, other.BitFacturada) &&
                object.Equals(NumIdTercero, other.NumIdTercero) &&
                (StrUsuarioBloquea == null && other.StrUsuarioBloquea == null ||
                StrUsuarioBloquea != null && StrUsuarioBloquea.Equals(other.StrUsuarioBloquea)) &&
                (StrEstacionBloquea == null && other.StrEstacionBloquea == null ||
                StrEstacionBloquea != null && StrEstacionBloquea.Equals(other.StrEstacionBloquea)) &&
                (StrIdBloqueo == null && other.StrIdBloqueo == null ||
                StrIdBloqueo != null && StrIdBloqueo.Equals(other.StrIdBloqueo)) &&
                DatFechaUltimoCambio.Equals(other.DatFechaUltimoCambio) &&
                object.Equals(IntNumeroPersonasReales, other.IntNumeroPersonasReales) &&
                object.Equals(TagEstado, other.TagEstado) &&
                object.Equals(TagTipoUbicacion, other.TagTipoUbicacion) &&
                object.Equals(EsSeleccionable, other.EsSeleccionable) &&
                (ColorDelModo == null && other.ColorDelModo == null ||
                ColorDelModo != null && ColorDelModo.Equals(other.ColorDelModo)) &&
                object.Equals(Locked, other.Locked) &&
                (LockedFor == null && other.LockedFor == null ||
                LockedFor != null && LockedFor.Equals(other.LockedFor)) &&
                (LockedFrom == null && other.LockedFrom == null ||
                LockedFrom != null && LockedFrom.Equals(other.LockedFrom)) &&
                (LockId == null && other.LockId == null ||
                LockId != null && LockId.Equals(other.LockId));
        }

        public override bool Equals(object? obj)
        {
            if (obj == null)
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

            return Equals((ConfirmarPedidoAbh_ConfirmarPedidoAbh_Ubicacion_Merlin_BR_Mesas)obj);
        }

        public override int GetHashCode()
        {
            int rHash = 5;
            rHash ^= 397 * IntIdMesa.GetHashCode();
            rHash ^= 397 * IntIdUbicacion.GetHashCode();
            if (StrNombreMesa != null)
            {
                rHash ^= 397 * StrNombreMesa.GetHashCode();
            }
            rHash ^= 397 * BitAbierta.GetHashCode();
            rHash ^= 397 * BitBloqueada.GetHashCode();
            rHash ^= 397 * BitDomicilio.GetHashCode();
            rHash ^= 397 * BitFacturada.GetHashCode();
            rHash ^= 397 * NumIdTercero.GetHashCode();
            if (StrUsuarioBloquea != null)
            {
                rHash ^= 397 * StrUsuarioBloquea.GetHashCode();
            }
            if (StrEstacionBloquea != null)
            {
                rHash ^= 397 * StrEstacionBloquea.GetHashCode();
            }
            if (StrIdBloqueo != null)
            {
                rHash ^= 397 * StrIdBloqueo.GetHashCode();
            }
            rHash ^= 397 * DatFechaUltimoCambio.GetHashCode();
            if (IntNumeroPersonasReales != null)
            {
                rHash ^= 397 * IntNumeroPersonasReales.GetHashCode();
            }
            if (TagEstado != null)
            {
                rHash ^= 397 * TagEstado.GetHashCode();
            }
            if (TagTipoUbicacion != null)
            {
                rHash ^= 397 * TagTipoUbicacion.GetHashCode();
            }
            rHash ^= 397 * EsSeleccionable.GetHashCode();
            if (ColorDelModo != null)
            {
                rHash ^= 397 * ColorDelModo.GetHashCode();
            }
            rHash ^= 397 * Locked.GetHashCode();
            if (LockedFor != null)
            {
                rHash ^= 397 * LockedFor.GetHashCode();
            }
            if (LockedFrom != null)
            {
                rHash ^= 397 * LockedFrom.GetHashCode();
            }
            if (LockId != null)
            {
                rHash ^= 397 * LockId.GetHashCode();
            }
            return rHash;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar_ListaInconsistencias_InfoEstado : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.ConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar_ListaInconsistencias_InfoEstado>, global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar_ListaInconsistencias_InfoEstado, global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar_ListaInconsistencias, global::EvvaRex.UI.Blazor.GraphQL.IInfoEstadoCore
    {
        public ConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar_ListaInconsistencias_InfoEstado(string? descripcion, int errorCode, global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia tipo)
        {
            Descripcion = descripcion;
            ErrorCode = errorCode;
            Tipo = tipo;
        }

        public string? Descripcion { get; }

        public int ErrorCode { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }

        public virtual bool Equals(ConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar_ListaInconsistencias_InfoEstado? other)
        {
            if (other == null)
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

            return (Descripcion == null && other.Descripcion == null ||
                Descripcion != null && Descripcion.Equals(other.Descripcion)) &&
                object.Equals(ErrorCode, other.ErrorCode) &&
                Tipo.Equals(other.Tipo);
        }

        public override bool Equals(object? obj)
        {
            if (obj == null)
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

            return Equals((ConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        public override int GetHashCode()
        {
            int rHash = 5;
            if (Descripcion != null)
            {
                rHash ^= 397 * Descripcion.GetHashCode();
            }
            rHash ^= 397 * ErrorCode.GetHashCode();
            rHash ^= 397 * Tipo.GetHashCode();
            return rHash;
        }
    }
}
