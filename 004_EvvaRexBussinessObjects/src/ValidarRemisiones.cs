/*
 * Header and detail validation behaviors whose lines are Ventas movements with a captured rejected
 * quantity. The detail behavior accepts only Ventas items, clears each line's state and merges the
 * shared ValidacionesComunesRemisiones checks into it. The header behavior allows only the Cliente
 * role. It shows retentions, transaction concept, price list and client project, hides AIU base
 * and deductions, and requires a seller on the document.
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
    public class ValidarRemisionesDetalleBehavior :
    BaseModel, IValidarDetalleBehavior
    {
        private DetalleFlags _DetGuiFlags;
        private TipoDeItem[] _TipoItemPermitidos;
        private EvvaRexTags[] _EtiquetasPermitidasItem;

        public ValidarRemisionesDetalleBehavior()
        {
            // Only Ventas items are allowed, and lines capture a rejected quantity.
            TipoItemPermitidos = new TipoDeItem[] { TipoDeItem.Ventas };

            DetGuiFlags = new DetalleFlags()
            {
                OrigenMovimiento = OrigenDelMovimiento.Ventas,
                CapturarCantidadRechazada = true
            };
        }

        public DetalleFlags DetGuiFlags
        {
            get
            {
                return _DetGuiFlags;
            }

            set
            {
                // Unlike the DetGuiFlags setters of the other detail behaviors here, this one goes
                // through SetProperty.
                SetProperty(ref _DetGuiFlags, value);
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
                SetProperty(ref _EtiquetasPermitidasItem, value);
            }
        }

        public async Task<EstadoProceso> Validar(ArgumentosValidarDetalle args)
        {
            // Clean is called without a group here, unlike the production behavior. The shared
            // checks are then merged into the line's own state, and that state is returned.
            args.Detalle.EstadoValidar.Clean();
            args.Detalle.EstadoValidar.Join(await ValidacionesComunesRemisiones.ValidarComunes(args));

            return args.Detalle.EstadoValidar;
        }

    }

    public class ValidarRemisionesEncabezadoBehavior : ValidarEncabezadoBehaviorBase
    {

        public ValidarRemisionesEncabezadoBehavior()
        {
            // The Cliente role is the only third-party role allowed for these documents.
            RolTerceroPermitido = Modelos.Shared.Enums.RolDelTercero.Cliente;

            TotGuiFlags = new TotalesFlags()
            {
                MostrarBaseAIU = false,
                MostrarDeducciones = false,
                MostrarRetenciones=true,
            };

            EncGuiFlags = new EncabezadoFlags()
            {
                MostrarConceptoTransaccion = true,
                MostrarListaPrecios = true,
                MostrarProyectoDelCliente = true
            };
        }

        public override async Task<EstadoProceso> Validar(Merlin_MovimientoDocumentosFacturacion_Enc doc, EvvaRexEntities dbContext)
        {
            await ValidateTags(doc);

            var EstadoValidar = new EstadoProceso(doc);

            // Findings are written to doc.EstadoValidar, which is cleared first and is what the
            // method returns.
            doc.EstadoValidar.Clean();
            #region vendedor
            // A seller id that is null or zero counts as missing. The error is labelled with the
            // module description, so doc.Merlin_Modulos must be loaded in that case.
            if (doc.NumIdTerceroVendedor == null || doc.NumIdTerceroVendedor == 0)
                doc.EstadoValidar.AddInconsistencia(doc.Merlin_Modulos.StrDescripcion, Errores.DOCUMENTO_RequiereVendedor);
            #endregion

            return doc.EstadoValidar;

        }

    }

}
