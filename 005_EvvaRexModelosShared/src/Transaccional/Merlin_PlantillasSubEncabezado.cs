/*
 * Holds one sub-header row under a template header. It is keyed by NumIdPlantilla and
 * NumIdEncPlantilla, the same pair the header carries, plus its own NumIdSubEncPlantilla, with its
 * text and a raw property-list string. The back-reference to the header object is excluded from
 * the SQLite mapping and is independent of the two id columns.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_PlantillasSubEncabezado : BaseModel
    {
        private int _NumIdPlantilla;
        public int NumIdPlantilla
        {
            get => _NumIdPlantilla;
            set => SetProperty(ref _NumIdPlantilla, value);
        }

        private int _NumIdEncPlantilla;
        public int NumIdEncPlantilla
        {
            get => _NumIdEncPlantilla;
            set => SetProperty(ref _NumIdEncPlantilla, value);
        }

        private int _NumIdSubEncPlantilla;
        public int NumIdSubEncPlantilla
        {
            get => _NumIdSubEncPlantilla;
            set => SetProperty(ref _NumIdSubEncPlantilla, value);
        }

        private string _StrSubEncabezado;
        public string StrSubEncabezado
        {
            get => _StrSubEncabezado;
            set => SetProperty(ref _StrSubEncabezado, value);
        }

        /// <summary>
        /// Raw string like the header's StrListaPropiedadesEncabezado; this class does not parse
        /// it.
        /// </summary>
        private string _StrListaPropiedadesDetalle;
        public string StrListaPropiedadesDetalle
        {
            get => _StrListaPropiedadesDetalle;
            set => SetProperty(ref _StrListaPropiedadesDetalle, value);
        }

        private Merlin_PlantillasEncabezado _Merlin_PlantillasEncabezado;
        [SQLite.Ignore()]
        public virtual Merlin_PlantillasEncabezado Merlin_PlantillasEncabezado
        {
            get => _Merlin_PlantillasEncabezado;
            set => SetProperty(ref _Merlin_PlantillasEncabezado, value);
        }

        /// <summary>
        /// Unlike the header, this class has no child collection to set up, so every reference
        /// property starts null.
        /// </summary>
        public Merlin_PlantillasSubEncabezado()
        {
        }
    }
}
