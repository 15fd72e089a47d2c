/*
 * Maps a shift-template header, an int id and a name, as a sqlite-net row. Its constructor creates
 * the Merlin_nm_PlantillasTurnos and Merlin_Contratos collections empty, so both are non-null on a
 * new instance. Both are marked Ignore, so they exist only in memory and must be filled by other
 * code.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_nm_enc_PlantillasTurnos : BaseModel
    {
        private int _IntIdPlantilla;
        private string _StrNombrePlantilla;
        private ObservableCollection<Merlin_nm_PlantillasTurnos> _Merlin_nm_PlantillasTurnos;
        private ObservableCollection<Merlin_Contratos> _Merlin_Contratos;

        public Merlin_nm_enc_PlantillasTurnos()
        {
            Merlin_nm_PlantillasTurnos = new ObservableCollection<Merlin_nm_PlantillasTurnos>();
            Merlin_Contratos = new ObservableCollection<Merlin_Contratos>();
        }


        public int IntIdPlantilla { get => _IntIdPlantilla; set => SetProperty(ref _IntIdPlantilla, value); }
        public string StrNombrePlantilla { get => _StrNombrePlantilla; set => SetProperty(ref _StrNombrePlantilla, value); }

        [Ignore]
        public virtual ObservableCollection<Merlin_nm_PlantillasTurnos> Merlin_nm_PlantillasTurnos { get => _Merlin_nm_PlantillasTurnos; set => SetProperty(ref _Merlin_nm_PlantillasTurnos, value); }
        [Ignore]
        public virtual ObservableCollection<Merlin_Contratos> Merlin_Contratos { get => _Merlin_Contratos; set => SetProperty(ref _Merlin_Contratos, value); }

    }

}
