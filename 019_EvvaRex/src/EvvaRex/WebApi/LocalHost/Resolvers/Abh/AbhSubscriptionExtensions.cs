/*
 * Adds three subscription fields to EvvaRexSubscriptions that pass each published event message
 * through unchanged. With no argument, [Topic] uses the field name as the topic, so publishers
 * must send on exactly these names.
 */
using HotChocolate;
using HotChocolate.Types;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.WebApi.LocalHost.Resolvers.EvvaRex;

namespace EvvaRex.WebApi.LocalHost.Resolvers.Abh
{
    [ExtendObjectType(typeof(EvvaRexSubscriptions))]
    public class AbhSubscriptionExtensions
    {
        [Subscribe]
        [Topic]
        public Merlin_BR_Mesas OnUbicacionChanged([EventMessage] Merlin_BR_Mesas ubicacionModificada)
        {
            return ubicacionModificada;
        }

     

        /// <summary>
        /// ComandaPrintCoordinator publishes here when a print returns an alert.
        /// </summary>
        [Subscribe]
        [Topic]
        public ComandaPrintAlert OnComandaPrintAlertChanged([EventMessage] ComandaPrintAlert alert)
        {
            return alert;
        }

        /// <summary>
        /// Carries start and stop notices, with IsPrinting true or false, for each print run.
        /// </summary>
        [Subscribe]
        [Topic]
        public ComandaPrintStatus OnComandaPrintStatusChanged([EventMessage] ComandaPrintStatus status)
        {
            return status;
        }


       

    }
}
