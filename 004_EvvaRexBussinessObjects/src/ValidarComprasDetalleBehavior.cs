/*
 * Validates purchase document detail lines: the constructor allows only the Item and Transaccion
 * item types and builds the line GUI flags for the CuentasXPagar module with a manual movement
 * origin. Validar marks each line and then runs the shared line checks.
 */
using AutoMapper;
using Dapper;
using DapperExtensions;
using MigraDocCore.DocumentObjectModel.Tables;
using EvvaRex.BussinessObjects.Connectors;
using EvvaRex.BussinessObjects.Inventario;
using EvvaRex.BussinessObjects.Security;
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Data.Entity;
using System.Linq;
using System.Resources;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace EvvaRex.BussinessObjects
{
    public class ValidarComprasDetalleBehavior : BaseModel, DocsInterfaces.IValidarDetalleBehavior
    {
        private DocsInterfaces.DetalleFlags _DetGuiFlags;
        private TipoDeItem[] _TipoItemPermitidos;
        private EvvaRexTags[] _EtiquetasPermitidasItem;

        public ValidarComprasDetalleBehavior()
        {
            TipoItemPermitidos = new TipoDeItem[] { TipoDeItem.Item, TipoDeItem.Transaccion };
            DetGuiFlags = new DocsInterfaces.DetalleFlags(Modules.CuentasXPagar);
            DetGuiFlags.OrigenMovimiento = OrigenDelMovimiento.Manual;

        }

        public DocsInterfaces.DetalleFlags DetGuiFlags { get { return _DetGuiFlags; } set { _DetGuiFlags = value; } }
        public TipoDeItem[] TipoItemPermitidos { get { return _TipoItemPermitidos; } set { _TipoItemPermitidos = value; } }
        public EvvaRexTags[] EtiquetasPermitidasItem { get { return _EtiquetasPermitidasItem; } set { SetProperty(ref _EtiquetasPermitidasItem, value); } }





        #region IValidarDetalle
        /// <summary>
        /// Overwrites StrIdCr_Db with "D" on every call, whatever the line held before. It then
        /// starts a fresh EstadoProceso for that line, so findings from an earlier run are not
        /// carried over, and joins the shared line checks into it before returning it.
        /// </summary>
        public async Task<EstadoProceso> Validar(DocsInterfaces.ArgumentosValidarDetalle args)
        {
            args.Detalle.StrIdCr_Db = "D";
            EstadoValidar = new EstadoProceso(args.Detalle);
            EstadoValidar.Join(await ValidacionesComunes.ValidarComunes(args));
            return EstadoValidar;
        }






        #endregion

    }
}
