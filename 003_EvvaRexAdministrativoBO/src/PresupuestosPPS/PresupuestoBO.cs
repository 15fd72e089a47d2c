/*
 * Keeps the state of one presupuesto being built: a mode and a Dapper context fixed at
 * construction, plus a module and an engine document that raise change notifications through
 * SetProperty. CreateNewAsync checks the module and the tercero and vendedor ids. AddItemAsync
 * needs Documento to be set first and adds items on a background task, collecting problems in an
 * EstadoProceso that is returned.
 */
using System;
using System.Threading.Tasks;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.BussinessObjects.Facturacion;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Tools.Dapper;
using System.ComponentModel;

namespace EvvaRex.Administrativo.BO.PresupuestosPPS
{
    public partial class PresupuestoBO : BaseModel
    {
        public PresupuestoBO(ModoPresupuesto modo, DapperContext context)
        {
            Modo = modo;
            Context = context;
            SetConfig();

            PropertyChanged += PresupuestoBO_PropertyChanged;
        }

        public DapperContext Context { get; set; }

        private void PresupuestoBO_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            
        }

        public ModoPresupuesto Modo { get; set; }

        Modules _Module;
        public Modules Module { get => _Module; set => SetProperty(ref _Module, value); }

        EngineDocument _Documento;
        public EngineDocument Documento { get => _Documento; set => SetProperty(ref _Documento, value); }

        /// <summary>
        /// A zero id counts as missing, and the two checks are independent, so one call can report
        /// both the tercero and the vendedor inconsistency.
        /// </summary>
        public async Task<EstadoProceso> CreateNewAsync(decimal idTercero, decimal idVendedor, DateTime fechaPpto, DateTime? fechaVence = null)
        {
            EstadoProceso estado = new EstadoProceso();

            switch (Module)
            {
                case Modules.NONE:
                    base.EstadoValidar.AddInconsistencia(Labels.PRESUPUESTOS_Titulo, Errores.PRESUPUESTOS_ModoNoValido);
                    break;
                default:
                    if (idTercero == 0) estado.AddInconsistencia(Labels.PRESUPUESTOS_Titulo, Errores.DOCUMENTO_TerceroRequerido);
                    if (idVendedor == 0) estado.AddInconsistencia(Labels.PRESUPUESTOS_Titulo, Errores.DOCUMENTO_RequiereVendedor);
                    break;
            }


            return estado;
        }

        /// <summary>
        /// The same estado is passed to every AddItem call, so inconsistencies from all the added
        /// units build up in the one returned result. With no Documento, nothing is added and the
        /// result carries only the missing-document inconsistency.
        /// </summary>
        public async Task<EstadoProceso> AddItemAsync(decimal idItem, decimal cantidad, int? bodega, int? bodegaPara, int? idMovInv, bool detallarCantidad)
        {
            EstadoProceso estado = new EstadoProceso();

            if (Documento == null)
                estado.AddInconsistencia(Labels.PRESUPUESTOS_Titulo, Errores.DOCUMENTO_DocumentoNoExiste);
            else
            {
                await Task.Factory.StartNew(() =>
                {
                    if (!detallarCantidad)
                        AddItem(idItem, cantidad, bodega, bodegaPara, idMovInv, estado);
                    else
                    {
                        // Splits the quantity into units of 1: cantidad 3 gives three calls, 2.5
                        // gives two (i = 1, 2), and 0 or less gives none.
                        for (int i = 1; i <= cantidad; i++)
                        {
                            AddItem(idItem, 1, bodega, bodegaPara, idMovInv, estado);
                        }
                    }

                });
            }
            return estado;
        }
        /// <summary>
        /// Shorthand that passes null for bodega, bodegaPara and idMovInv and by default adds the
        /// full quantity in one line.
        /// </summary>
        public async Task<EstadoProceso> AddItemAsync(decimal idItem, decimal cantidad, bool detallarCantidad = false)
        {
            return await AddItemAsync(idItem, cantidad, null, null, null, detallarCantidad);
        }

        public async Task<EstadoProceso> LoadAsync(string idDoc)
        {
            EstadoProceso estado = new EstadoProceso();


            return estado;
        }

        private void SetConfig()
        {
            
        }
    }
}
