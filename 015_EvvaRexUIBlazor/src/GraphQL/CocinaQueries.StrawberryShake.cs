using System;
using System.Collections.Generic;
using EvvaRex.UI.Blazor.GraphQL;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial class ImprimirComandaAbh_ImprimirComandaAbh_EstadoProceso
        : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.ImprimirComandaAbh_ImprimirComandaAbh_EstadoProceso>
        , global::EvvaRex.UI.Blazor.GraphQL.IImprimirComandaAbh_ImprimirComandaAbh_EstadoProceso
    {
        public ImprimirComandaAbh_ImprimirComandaAbh_EstadoProceso(
            bool isValid,
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> listaInconsistencias)
        {
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }
        public bool IsValid { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.ImprimirComandaAbh_ImprimirComandaAbh_EstadoProceso? other)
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

            return
                IsValid.Equals(other.IsValid) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListaInconsistencias, other.ListaInconsistencias);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj == null)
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

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.ImprimirComandaAbh_ImprimirComandaAbh_EstadoProceso)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * IsValid.GetHashCode();
                if(ListaInconsistencias is not null)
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

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial class ImprimirComandaAbh_ImprimirComandaAbh_ListaInconsistencias_InfoEstado
        : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.ImprimirComandaAbh_ImprimirComandaAbh_ListaInconsistencias_InfoEstado>
        , global::EvvaRex.UI.Blazor.GraphQL.IImprimirComandaAbh_ImprimirComandaAbh_ListaInconsistencias_InfoEstado
    {
        public ImprimirComandaAbh_ImprimirComandaAbh_ListaInconsistencias_InfoEstado(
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

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.ImprimirComandaAbh_ImprimirComandaAbh_ListaInconsistencias_InfoEstado? other)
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

            return
                ((Descripcion == null && other.Descripcion == null) ||
                Descripcion != null && Descripcion.Equals(other.Descripcion)) &&
                ErrorCode.Equals(other.ErrorCode) &&
                Tipo.Equals(other.Tipo);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj == null)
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

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.ImprimirComandaAbh_ImprimirComandaAbh_ListaInconsistencias_InfoEstado)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                if(Descripcion is not null)
                {
                    hash ^= 397 * Descripcion.GetHashCode();
                }
                hash ^= 397 * ErrorCode.GetHashCode();
                hash ^= 397 * Tipo.GetHashCode();
                return hash;
            }
        }
    }
}

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial class GetComandaPrintAlertsResult
        : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.GetComandaPrintAlertsResult>
        , global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlertsResult
    {
        public GetComandaPrintAlertsResult(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlerts_GetComandaPrintAlerts> getComandaPrintAlerts)
        {
            GetComandaPrintAlerts = getComandaPrintAlerts;
        }
        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlerts_GetComandaPrintAlerts> GetComandaPrintAlerts { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetComandaPrintAlertsResult? other)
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

            return
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(GetComandaPrintAlerts, other.GetComandaPrintAlerts);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj == null)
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

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.GetComandaPrintAlertsResult)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                foreach (var item in GetComandaPrintAlerts)
                {
                    hash ^= 397 * item.GetHashCode();
                }
                return hash;
            }
        }
    }
}

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial class GetComandaPrintAlerts_GetComandaPrintAlerts_ComandaPrintAlert
        : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.GetComandaPrintAlerts_GetComandaPrintAlerts_ComandaPrintAlert>
        , global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlerts_GetComandaPrintAlerts_ComandaPrintAlert
    {
        public GetComandaPrintAlerts_GetComandaPrintAlerts_ComandaPrintAlert(
            string strIdDocumento,
            int intIdMesa,
            string strNombreMesa,
            global::EvvaRex.UI.Blazor.GraphQL.PrintVersionOptions printVersion,
            global::System.DateTimeOffset lastAttemptUtc,
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens> failedCens)
        {
            StrIdDocumento = strIdDocumento;
            IntIdMesa = intIdMesa;
            StrNombreMesa = strNombreMesa;
            PrintVersion = printVersion;
            LastAttemptUtc = lastAttemptUtc;
            FailedCens = failedCens;
        }
        public string StrIdDocumento { get; }

        public int IntIdMesa { get; }

        public string StrNombreMesa { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.PrintVersionOptions PrintVersion { get; }

        public global::System.DateTimeOffset LastAttemptUtc { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens> FailedCens { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetComandaPrintAlerts_GetComandaPrintAlerts_ComandaPrintAlert? other)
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

            return
                ((StrIdDocumento == null && other.StrIdDocumento == null) ||
                StrIdDocumento != null && StrIdDocumento.Equals(other.StrIdDocumento)) &&
                IntIdMesa.Equals(other.IntIdMesa) &&
                ((StrNombreMesa == null && other.StrNombreMesa == null) ||
                StrNombreMesa != null && StrNombreMesa.Equals(other.StrNombreMesa)) &&
                PrintVersion.Equals(other.PrintVersion) &&
                LastAttemptUtc.Equals(other.LastAttemptUtc) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(FailedCens, other.FailedCens);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj == null)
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

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.GetComandaPrintAlerts_GetComandaPrintAlerts_ComandaPrintAlert)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                if(StrIdDocumento is not null)
                {
                    hash ^= 397 * StrIdDocumento.GetHashCode();
                }
                hash ^= 397 * IntIdMesa.GetHashCode();
                if(StrNombreMesa is not null)
                {
                    hash ^= 397 * StrNombreMesa.GetHashCode();
                }
                hash ^= 397 * PrintVersion.GetHashCode();
                hash ^= 397 * LastAttemptUtc.GetHashCode();
                if(FailedCens is not null)
                {
                    foreach (var item in FailedCens)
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

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial class GetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens_ComandaCenPrintFailure
        : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.GetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens_ComandaCenPrintFailure>
        , global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens_ComandaCenPrintFailure
    {
        public GetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens_ComandaCenPrintFailure(
            int intIdCEN,
            string strNombreCEN,
            string message)
        {
            IntIdCEN = intIdCEN;
            StrNombreCEN = strNombreCEN;
            Message = message;
        }
        public int IntIdCEN { get; }

        public string StrNombreCEN { get; }

        public string Message { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.GetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens_ComandaCenPrintFailure? other)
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

            return
                IntIdCEN.Equals(other.IntIdCEN) &&
                ((StrNombreCEN == null && other.StrNombreCEN == null) ||
                StrNombreCEN != null && StrNombreCEN.Equals(other.StrNombreCEN)) &&
                ((Message == null && other.Message == null) ||
                Message != null && Message.Equals(other.Message));
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj == null)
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

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.GetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens_ComandaCenPrintFailure)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * IntIdCEN.GetHashCode();
                if(StrNombreCEN is not null)
                {
                    hash ^= 397 * StrNombreCEN.GetHashCode();
                }
                if(Message is not null)
                {
                    hash ^= 397 * Message.GetHashCode();
                }
                return hash;
            }
        }
    }
}
