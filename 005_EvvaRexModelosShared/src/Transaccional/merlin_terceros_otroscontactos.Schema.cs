using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public partial class Merlin_Terceros_OtrosContactos
    {
        /// <summary>
        /// The contact's third party: NumIdTercero holds the NumIdContrato of its Merlin_Contratos.
        /// </summary>
        public static EntitySchema SchemaDef { get; } = new EntitySchema
        {
            NavigationProperties =
            {
                new NavigationProperty { PropertyName = nameof(Merlin_Contratos), RelatedType = typeof(Merlin_Contratos),
                    ForeignKey = nameof(NumIdTercero), PrincipalKey = nameof(Transaccional.Merlin_Contratos.NumIdContrato) }
            }
        };
    }
}
