using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Attributes;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Helpers
{
    [IsSecured("GestionEstadoPedidos", SecurityModules.None, "Gestion de estados\x2aControla los diferentes estados de un pedido")]
    public class GestionEstadoPedidos : EvvaRexBase
    {
        private Merlin_MovimientoDocumentos_Pedidos_Enc _Pedido;
        public Merlin_MovimientoDocumentos_Pedidos_Enc Pedido
        {
            get { return _Pedido; }
            set { SetProperty(ref _Pedido, value, "Pedido"); }
        }
        public EvvaRexEntities db { get; set; }

        public GestionEstadoPedidos()
        {
        }

        public GestionEstadoPedidos(Merlin_MovimientoDocumentos_Pedidos_Enc pedido)
        {
            Pedido = pedido;
        }

        #region "Cambios de estado Pedidos"

        /// <summary>
        /// Mueve un pedido al estado inicial
        /// </summary>
        /// <returns>Estado del pedido luego del cambio</returns>
        [SecurityOptions("GestionEstadoPedidos", "Mover al estado Inicial\x2apermite mover el pedido al estado Inicial dentro del flujo programado", "MoveToInitialState")]
        public async Task<Merlin_PedidosEstados> MoveToInitialState()
        {
            EstadoValidar.Clean();
            Merlin_PedidosEstados EstadoActual = Pedido.Merlin_PedidosEstados;
            Merlin_PedidosEstados EstadoInicial;
            using (var dbContext = Credentials.Db)
            {
                //Validaciones
                EstadoInicial = EstadoInicial = dbContext.Merlin_PedidosEstados.Where(x => x.BitEstadoInicial == true).FirstOrDefault();
            }

            // A denied permission adds a message here, and SetState then throws without
            // applying EstadoInicial.
            if (IsAllowed("MoveToInitialState"))
            {
                // Pedido is already read a few lines above, so a null order fails before this
                // check runs.
                if (!CheckParms().TieneInconsistencias)
                {
                    if (EstadoInicial == null)
                        EstadoValidar.AddInconsistencia(Labels.PEDIDOS_TituloClientes, Errores.PEDIDOS_EstadoInicialNoDefinido);
                    else
                    {
                        // An order with no state yet gets the initial one without any flow check.
                        if (EstadoActual == null)
                            Pedido.Merlin_PedidosEstados = EstadoInicial;
                        else
                        {
                            // An order already in the initial state is left alone and saved again
                            // with the same id.
                            if (!(EstadoInicial.IntIdEstadoPedido == EstadoActual.IntIdEstadoPedido))
                            {
                                // Going back to the initial state is allowed only if the current
                                // state permits interactive backward moves. This applies even in
                                // non-interactive calls.
                                if (EstadoActual.BitPermiteCambioInteractivoAtras)
                                    Pedido.Merlin_PedidosEstados = EstadoInicial;
                                else
                                    EstadoValidar.AddInconsistencia(Labels.PEDIDOS_TituloClientes, Errores.PEDIDOS_CambioDeEstadoNoPermitidoFlujo);
                            }
                        }
                    }
                }
            }
            else
                EstadoValidar.AddInconsistencia(Labels.PEDIDOS_TituloClientes, string.Format(Errores.PEDIDOS_SinPermiso, Labels.PEDIDOS_EstadoInicial));

            return await SetState(EstadoInicial);
        }

        /// <summary>
        /// Mueve un pedido al siguiente estado asignado según el estado actual
        /// </summary>
        /// <returns>Estado del pedido luego del cambio</returns>
        [SecurityOptions("GestionEstadoPedidos", "Mover al estado siguiente\x2apermite mover el pedido al estado siguiente dentro del flujo programado (si fuera posible)", "MoveToNextState")]
        public async Task<Merlin_PedidosEstados> MoveToNextState(ModoCambioEstado modo)
        {
            EstadoValidar.Clean();
            Merlin_PedidosEstados NuevoEstado = null;
            using (var dbContext = Credentials.Db)
            {
                //validaciones
                Merlin_PedidosEstados EstadoActual = dbContext.Merlin_MovimientoDocumentos_Pedidos_Enc.Where(x => x.StrIdDocumento == Pedido.StrIdDocumento).Select(x => x.Merlin_PedidosEstados).FirstOrDefault();
                if (IsAllowed("MoveToNextState"))
                {
                    // With no state stored, it returns null straight away and SetState is skipped,
                    // so nothing is thrown or saved.
                    if (EstadoActual == null)
                        return NuevoEstado;

                    //Validaciones
                    if (!EstadoActual.BitPermiteCambioInteractivoAdelante && modo == ModoCambioEstado.Interactivo)
                        EstadoValidar.AddInconsistencia(Labels.PEDIDOS_TituloClientes, Errores.PEDIDOS_EstadoActualNoPermiteInteractivoAdelante);
                    else
                    {
                        //Cambio de estado
                        if (EstadoActual.IntIdEstadoPedidoAlFinalizar != null)
                            NuevoEstado = dbContext.Merlin_PedidosEstados.Where(x => x.IntIdEstadoPedido == EstadoActual.IntIdEstadoPedidoAlFinalizar).FirstOrDefault();
                    }
                }
                else
                    EstadoValidar.AddInconsistencia(Labels.PEDIDOS_TituloClientes, string.Format(Errores.PEDIDOS_SinPermiso, EstadoActual?.StrNombreEstadoPedido));
            }
            return await SetState(NuevoEstado);
        }

        /// <summary>
        /// Mueve un pedido al estado anterior asignado según el estado actual
        /// </summary>
        /// <returns>Estado del pedido luego del cambio</returns>
        [SecurityOptions("GestionEstadoPedidos", "Mover al estado anterio\x2apermite mover el pedido al estado anterior dentro del flujo programado (si fuera posible)", "MoveToPriorState")]
        public async Task<Merlin_PedidosEstados> MoveToPriorState(ModoCambioEstado modo)
        {
            EstadoValidar.Clean();
            Merlin_PedidosEstados EstadoActual = Pedido.Merlin_PedidosEstados;
            Merlin_PedidosEstados NuevoEstado = null;
            if (IsAllowed("MoveToPriorState"))
            {
                using (var dbContext = Credentials.Db)
                {
                    // The current state comes from the in-memory order, unlike MoveToNextState. If
                    // it is null, no prior state is resolved.
                    if (EstadoActual != null && !EstadoActual.BitPermiteCambioInteractivoAtras && modo == ModoCambioEstado.Interactivo)
                        EstadoValidar.AddInconsistencia(Labels.PEDIDOS_TituloClientes, Errores.PEDIDOS_EstadoActualNoPermiteInteractivoAtras);
                    else
                    {
                        //Cambio de estado
                        if (EstadoActual?.IntIdEstadoPedidoAtras != null)
                            NuevoEstado = dbContext.Merlin_PedidosEstados.Where(x => x.IntIdEstadoPedido == EstadoActual.IntIdEstadoPedidoAtras).FirstOrDefault();
                    }
                }
            }
            else
            {
                EstadoValidar.AddInconsistencia(Labels.PEDIDOS_TituloClientes, string.Format(Errores.PEDIDOS_SinPermiso, EstadoActual?.StrNombreEstadoPedido));
            }
            return await SetState(NuevoEstado);
        }


        /// <summary>
        /// Mueve el pedido a un estado donde queda Cerrado y no admite mas modificaciones mediante modo interactivo
        /// </summary>
        /// <returns>Estado del pedido luego del cambio</returns>
        [SecurityOptions("GestionEstadoPedidos", "Cerrar el pedido\x2apermite mover el pedido al estado CERRADO  dentro del flujo programado", "MoveToCloseState")]
        public async Task<Merlin_PedidosEstados> MoveToCloseState()
        {
            EstadoValidar.Clean();
            Merlin_PedidosEstados EstadoActual = Pedido.Merlin_PedidosEstados;
            Merlin_PedidosEstados NuevoEstado = null;
            if (IsAllowed("MoveToCloseState"))
            {
                using (var dbContext = Credentials.Db)
                    NuevoEstado = dbContext.Merlin_PedidosEstados.Where(x => x.BitEstaCerrado == true).FirstOrDefault();
            }
            else
            {
                EstadoValidar.AddInconsistencia(Labels.PEDIDOS_TituloClientes, string.Format(Errores.PEDIDOS_SinPermiso, EstadoActual?.StrNombreEstadoPedido));
            }
            return await SetState(NuevoEstado);
        }

        /// <summary>
        /// Mueve un pedido al estado siguiente asignado según el estado al que espera llegar
        /// </summary>
        /// <returns>Estado del pedido luego del cambio</returns>
        [SecurityOptions("GestionEstadoPedidos", "Mover a un estado específico\x2apermite mover el pedido al estado siguiente dentro del flujo programado (si fuera posible)", "MoveToState")]
        public async Task<Merlin_PedidosEstados> MoveToState(Merlin_PedidosEstados EstadoDeseado)
        {
            // It clears EstadoValidar and checks permission first. The lookup by id gives a
            // fresh copy of the requested state.
            EstadoValidar.Clean();
            Merlin_PedidosEstados NuevoEstado = null;
            if (!IsAllowed("MoveToState"))
                EstadoValidar.AddInconsistencia(Labels.PEDIDOS_TituloClientes, string.Format(Errores.PEDIDOS_SinPermiso, EstadoDeseado?.StrNombreEstadoPedido));
            else
            using (var dbContext = Credentials.Db)
            {
                NuevoEstado = dbContext.Merlin_PedidosEstados.Where(x => x.IntIdEstadoPedido == EstadoDeseado.IntIdEstadoPedido).FirstOrDefault();
                //Cambio de estado
                if (NuevoEstado == null)
                    EstadoValidar.AddInconsistencia(Labels.PEDIDOS_TituloClientes, Errores.PEDIDOS_EstadoCerradoSinDefinir);
            }
            return await SetState(NuevoEstado);
        }

        #endregion

        /// <summary>
        /// Método general para cambiar un estado sin saber en concreto el estado destino
        /// </summary>
        /// <param name="Action">Acción a realizar</param>
        /// <returns>Estado resultante luego de realizar el cambio</returns>
        public async Task<Merlin_PedidosEstados> MoveToState(AccionesEstadoPedido Action, ModoCambioEstado modo = ModoCambioEstado.Interactivo)
        {
            // An action not listed here returns null without touching the order.
            switch (Action)
            {
                case AccionesEstadoPedido.HoldState:
                    // HoldState returns the loaded state without querying or saving.
                    return Pedido.Merlin_PedidosEstados;

                case AccionesEstadoPedido.ToCloseState:
                    return await MoveToCloseState();

                case AccionesEstadoPedido.ToInitialState:
                    return await MoveToInitialState();

                case AccionesEstadoPedido.ToNextState:
                    return await MoveToNextState(modo);

                case AccionesEstadoPedido.ToPriorState:
                    return await MoveToPriorState(modo);
            }
            return null;
        }

        /// <summary>
        /// Método central para asignar un estado asignado y asociado a un pedido
        /// </summary>
        private async Task<Merlin_PedidosEstados> SetState(Merlin_PedidosEstados estado)
        {
            // Switches to a thread-pool task and back so the method stays async; nothing is
            // computed on that task.
            await Task.Factory.StartNew(() =>
            {
            });
            // Keeps whatever the calling Move method recorded, so a denied permission or a flow
            // rule blocks the save even when a target state was found.
            // Removes only the Modelo-group messages from the order, so a failure from an earlier
            // attempt does not stay attached while other groups are kept.
            Pedido.EstadoValidar.Clean(GrupoInconsistencias.Modelo);

            // A null target means no state could be resolved: permission denied, flow not
            // configured, or no next/prior link. It is reported on the order and then thrown.
            if (estado == null)
            {
                EstadoValidar.AddInconsistencia(Labels.PEDIDOS_TituloClientes, Errores.PEDIDOS_NoSePudoAsignarEstado, Grupo: GrupoInconsistencias.Modelo);
                Pedido.EstadoValidar.Join(EstadoValidar);
            }

            // Throws with the collected messages. The order has not been changed or saved yet at
            // this point.
            if (EstadoValidar.TieneInconsistencias)
                throw new EvvaRexException(EstadoValidar.ToString());

            //Asignado
            Pedido.IntIdEstadoPedido = estado.IntIdEstadoPedido;
            Pedido.Merlin_PedidosEstados = estado;
            // Informational notes added after the error check, so they never cause the throw.
            ListaAdvertencias(estado);

            using (EvvaRexEntities savecontext = Credentials.Db)
            {
                // Loads a fresh copy of the row in a separate context and marks only the state
                // column as modified. Other edits pending on the in-memory order are not written.
                var TmpPedidoLocal = savecontext.Merlin_MovimientoDocumentos_Pedidos_Enc.Where(x => x.StrIdDocumento == Pedido.StrIdDocumento).FirstOrDefault();
                if (TmpPedidoLocal != null && estado != null)
                {
                    // Ocupado stays true if SaveChanges throws, because it is not reset in a
                    // finally block.
                    Ocupado = true;
                    TmpPedidoLocal.IntIdEstadoPedido = estado.IntIdEstadoPedido;
                    savecontext.Entry(TmpPedidoLocal).Property(x => x.IntIdEstadoPedido).IsModified = true;
                    savecontext.SaveChanges();
                    Ocupado = false;
                    // Tells other screens to refresh this document, passing its id and the new
                    // state id. It is sent only after a successful save.
                    MessengerInstance.Send(new GenericMessage(MsgEventTypes.OnRefreshRequested, string.Empty, TmpPedidoLocal.StrIdDocumento, estado.IntIdEstadoPedido), MsgEventTypes.OnMesseger);
                }
            }

            return estado;
        }

        /// <summary>
        /// Adds a message when there is no order and returns the shared validation state, so
        /// earlier messages also count.
        /// </summary>
        private EstadoProceso CheckParms()
        {
            if (Pedido == null)
                EstadoValidar.AddInconsistencia(Labels.LOGISTICA_EncabezadoPedido, Errores.PEDIDOS_NoEsPosibleCambiarEstadoPedidoNoEspecificado);

            return EstadoValidar;
        }

        /// <summary>
        /// Adds one informational line for each flag, dispatch, editing and transport, whether it
        /// is allowed or not.
        /// </summary>
        public void ListaAdvertencias(Merlin_PedidosEstados Estado)
        {
            if (Estado.BitPermiteDespachos)
                EstadoValidar.AddInconsistencia(Labels.PEDIDOS_TituloClientes, Labels.PEDIDOS_PuedesRealizarDespachos, TipoInconsistencia.Informacion);
            else
                EstadoValidar.AddInconsistencia(Labels.PEDIDOS_TituloClientes, Labels.PEDIDOS_NoPuedesRealizarDespachos, TipoInconsistencia.Informacion);
            if (Estado.BitPermiteEdicion)
                EstadoValidar.AddInconsistencia(Labels.PEDIDOS_TituloClientes, Labels.PEDIDOS_PuedesModificarElPedido, TipoInconsistencia.Informacion);
            else
                EstadoValidar.AddInconsistencia(Labels.PEDIDOS_TituloClientes, Labels.PEDIDOS_NoPuedesModificarElPedido, TipoInconsistencia.Informacion);
            if (Estado.BitAplicaTransporte)
                EstadoValidar.AddInconsistencia(Labels.PEDIDOS_TituloClientes, Labels.PEDIDOS_PuedesTransportar, TipoInconsistencia.Informacion);
            else
                EstadoValidar.AddInconsistencia(Labels.PEDIDOS_TituloClientes, Labels.PEDIDOS_NoPuedesTransportar, TipoInconsistencia.Informacion);
        }

        /// <summary>
        /// Método central para asignar un estado sin haber instanciado inicialmente el objeto GestionEstadoPedidos
        /// </summary>
        /// <param name="pedido">Pedido sobre el que se quieren realizar cambios</param>
        /// <param name="Accion">Acción mediante la cual el flujo definirá el nuevo estado del pedido</param>
        /// <returns>El estado del pedido asignado luego de realizar el cambio</returns>
        [SecurityOptions("GestionEstadoPedidos", "Revisar estado Pedido\x2aLe permite al usuario revisar el estado actual y moverlo automáticamente al estado sugerido en el flujo programado", "RevisarEstado")]
        public static async Task<Merlin_PedidosEstados> RevisarEstado(Merlin_MovimientoDocumentos_Pedidos_Enc pedido, AccionesEstadoPedido Accion, ModoCambioEstado modo)
        {
            // A new manager per call means messages from a different order never mix with this
            // one.
            GestionEstadoPedidos Gestor = new GestionEstadoPedidos(pedido);
            switch (Accion)
            {
                case AccionesEstadoPedido.HoldState:
                    return pedido.Merlin_PedidosEstados;

                case AccionesEstadoPedido.ToCloseState:
                    return await Gestor.MoveToCloseState();

                case AccionesEstadoPedido.ToInitialState:
                    return await Gestor.MoveToInitialState();

                case AccionesEstadoPedido.ToNextState:
                    return await Gestor.MoveToNextState(modo);

                case AccionesEstadoPedido.ToPriorState:
                    return await Gestor.MoveToPriorState(modo);
            }
            return null;
        }
    }
}
