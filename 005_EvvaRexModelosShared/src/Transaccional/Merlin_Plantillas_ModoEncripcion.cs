/*
 * Lookup row pairing an integer mode code with a description and an algorithm name, all plain
 * mapped properties with no validation.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Plantillas_ModoEncripcion : BaseModel
    {
        private int _IntModoEncriptar;
        public int IntModoEncriptar
        {
            get => _IntModoEncriptar;
            set => SetProperty(ref _IntModoEncriptar, value);
        }

        private string _StrDescripcion;
        public string StrDescripcion
        {
            get => _StrDescripcion;
            set => SetProperty(ref _StrDescripcion, value);
        }

        /// <summary>
        /// Stored as free text; nothing here checks that it names a known algorithm.
        /// </summary>
        private string _StrAlgoritmo;
        public string StrAlgoritmo
        {
            get => _StrAlgoritmo;
            set => SetProperty(ref _StrAlgoritmo, value);
        }

        public Merlin_Plantillas_ModoEncripcion()
        {
        }
    }
}
