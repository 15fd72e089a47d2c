using System.Collections.Generic;
using EvvaRex.FacturaElectronica.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>
        /// Prepares and sends one DIAN test set: the document type of the set's prefix with its
        /// resolution (authorization code), the concepts and cash register it needs, and the
        /// documents generated for it (FaceFuncs.18).
        /// </summary>
        private sealed partial class SetPruebasBuilder
        {
            readonly DapperContext context;
            readonly EvvaRex_FACE_SetPruebas setPruebas;
            readonly TipoSetPruebas tipoSet;
            readonly string prefijoSet;
            readonly string codigoAutorizacion;
            readonly NotificationInfo notification;
            /// <summary>What the checks found missing in the configuration.</summary>
            readonly EstadoProceso estado = new EstadoProceso();
            /// <summary>The sale concept the set's documents use.</summary>
            int idTipoTrans;

            /// <summary>The documents generated for the set, sent in this order.</summary>
            internal List<DocumentosGenerados> Documentos { get; } = new List<DocumentosGenerados>();

            internal SetPruebasBuilder(EvvaRex_FACE_SetPruebas setPruebas, TipoSetPruebas tipoSet, string prefijoSet, string codigoAutorizacion, NotificationInfo notification, DapperContext context)
            {
                this.setPruebas = setPruebas;
                this.tipoSet = tipoSet;
                this.prefijoSet = prefijoSet;
                this.codigoAutorizacion = codigoAutorizacion;
                this.notification = notification;
                this.context = context;
            }
        }
    }
}
