/*
 * Lookup row for a billing type, holding an int code, its description and an event-generating
 * module id, with an SQLite-ignored collection of contracts that the constructor starts empty.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_SaludModoFacturacionAseguradora : BaseModel
    {
        /// <summary>
        /// These property names lack the Int or Str prefixes used elsewhere, and sqlite-net takes
        /// the property name as the column name unless told otherwise.
        /// </summary>
        private int _TipoFacturacion;
        public int TipoFacturacion
        {
            get => _TipoFacturacion;
            set => SetProperty(ref _TipoFacturacion, value);
        }

        private string _DescripcionTipoFacturacion;
        public string DescripcionTipoFacturacion
        {
            get => _DescripcionTipoFacturacion;
            set => SetProperty(ref _DescripcionTipoFacturacion, value);
        }

        private int _IdModuloGeneraEvento;
        public int IdModuloGeneraEvento
        {
            get => _IdModuloGeneraEvento;
            set => SetProperty(ref _IdModuloGeneraEvento, value);
        }

        /// <summary>
        /// Adding a contract here sets nothing on the contract itself, so both sides of the link
        /// are kept by hand.
        /// </summary>
        private ObservableCollection<Merlin_Contratos> _Merlin_Contratos;
        [SQLite.Ignore()]
        public virtual ObservableCollection<Merlin_Contratos> Merlin_Contratos
        {
            get => _Merlin_Contratos;
            set => SetProperty(ref _Merlin_Contratos, value);
        }

        public Merlin_SaludModoFacturacionAseguradora()
        {
            Merlin_Contratos = new ObservableCollection<Merlin_Contratos>();
        }
    }
}
