/*
 * Holds one row pairing a template, by id and name, with an IntIdPlantillaTurno and an optional
 * IntIdTurno. Each setter passes its backing field to SetProperty from BaseModel.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
   
    public class Merlin_vw_nm_PlantillasTurnos : BaseModel
    {
        private int _IntIdPlantilla;
        public int IntIdPlantilla
        {
            get { return _IntIdPlantilla; }
            set { SetProperty(ref _IntIdPlantilla, value); }
        }
        private string _StrNombrePlantilla;
        public string StrNombrePlantilla
        {
            get { return _StrNombrePlantilla; }
            set { SetProperty(ref _StrNombrePlantilla, value); }
        }
        /// <summary>
        /// IntIdPlantillaTurno is a non-nullable int and reads 0 if never assigned.
        /// </summary>
        private int _IntIdPlantillaTurno;
        public int IntIdPlantillaTurno
        {
            get { return _IntIdPlantillaTurno; }
            set { SetProperty(ref _IntIdPlantillaTurno, value); }
        }
        /// <summary>
        /// IntIdTurno is nullable, so a template entry can exist with no turn linked to it.
        /// </summary>
        private int? _IntIdTurno;
        public int? IntIdTurno
        {
            get { return _IntIdTurno; }
            set { SetProperty(ref _IntIdTurno, value); }
        }

        public Merlin_vw_nm_PlantillasTurnos()
        {
        }
    }
   
}
