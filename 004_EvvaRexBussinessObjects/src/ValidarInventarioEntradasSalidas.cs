/*
 * Header and detail validation behaviors for the Inventario module. The header behavior sets
 * Inventario flags and allows the Tercero role. It checks tags, then merges the shared header
 * checks into its inherited EstadoValidar. The detail behavior accepts only Inventario items. It
 * forces each line's nature to C and hands the line to the shared inventory checks.
 */
using EvvaRex.BussinessObjects.DocsInterfaces;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Common;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools;
using EvvaRex.Tools.Dapper;
using Dapper;
using DapperExtensions;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Data.SqlClient;

namespace EvvaRex.BussinessObjects
{
    public class ValidarInventarioEntradasSalidasEncabezadoBehavior : ValidarEncabezadoBehaviorBase
    {
        public ValidarInventarioEntradasSalidasEncabezadoBehavior()
        {
            TotGuiFlags = new TotalesFlags(Modelos.Shared.Enums.Modules.Inventario);
            EncGuiFlags = new EncabezadoFlags(Modelos.Shared.Enums.Modules.Inventario);
            RolTerceroPermitido = Modelos.Shared.Enums.RolDelTercero.Tercero;
        }


        /// <summary>
        /// Tags are checked before the common header checks, and the merged result in EstadoValidar
        /// is returned.
        /// </summary>
        public override async Task<EstadoProceso> Validar(Merlin_MovimientoDocumentosFacturacion_Enc doc, EvvaRexEntities dbContext)
        {
            await ValidateTags(doc);
            EstadoValidar.Join(await ValidacionesComunesEnc.Validar(doc, dbContext));

            return EstadoValidar;
        }

    }

    public class ValidarInventarioEntradasSalidasDetalleBehavior :
        BaseModel, IValidarDetalleBehavior
    {
        private DetalleFlags _DetGuiFlags;
        private TipoDeItem[] _TipoItemPermitidos;
        private EvvaRexTags[] _EtiquetasPermitidasItem;

        public ValidarInventarioEntradasSalidasDetalleBehavior()
        {
            // Only Inventario items may appear on these lines; EtiquetasPermitidasItem stays null
            // unless a caller sets it.
            TipoItemPermitidos = new TipoDeItem[] { TipoDeItem.Inventario };

            DetGuiFlags = new DetalleFlags(Modelos.Shared.Enums.Modules.Inventario);
        }

        public DetalleFlags DetGuiFlags
        {
            get
            {
                return _DetGuiFlags;
            }

            set
            {
                _DetGuiFlags = value;
            }
        }

        public TipoDeItem[] TipoItemPermitidos
        {
            get
            {
                return _TipoItemPermitidos;
            }

            set
            {
                _TipoItemPermitidos = value;
            }
        }

        public EvvaRexTags[] EtiquetasPermitidasItem
        {
            get
            {
                return _EtiquetasPermitidasItem;
            }

            set
            {
                // Only this setter in the class goes through SetProperty; the other two assign
                // their field directly.
                SetProperty(ref _EtiquetasPermitidasItem, value);
            }
        }

        /// <summary>
        /// Any exception from the common checks is recorded in EstadoValidar, so the line does not
        /// pass as valid.
        /// </summary>
        public async Task<EstadoProceso> Validar(ArgumentosValidarDetalle args)
        {
            try
            {
                // Every line is forced to nature C before the common checks run, whatever the
                // caller set.
                args.Detalle.StrIdCr_Db = "C";

                // Clearing first keeps earlier findings out of this result. The state used is the
                // behavior's own EstadoValidar, not args.Detalle.EstadoValidar.
                EstadoValidar.Clean();

                EstadoValidar.Join(await ValidacionesComunesInventarios.ValidarComunes(args));
            }
            catch (Exception e)
            {
                EstadoValidar.AddInconsistencia("", "", e);
            }


            return EstadoValidar;


        }
    }

}
