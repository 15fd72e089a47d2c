/*
 * Represents one file attached to an appointment detail line. NumIdEncCita and NumIdDetCita
 * identify the line, NumIdPlantilla the template and NumIdFolio a folio number. Every value goes
 * through BaseModel.SetProperty.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Citas_Detalle_Archivos: BaseModel
    {
        public decimal NumIdEncCita { get => _NumIdEncCita; set => this.SetProperty(ref _NumIdEncCita, value); }
        public decimal NumIdDetCita { get => _NumIdDetCita; set => this.SetProperty(ref _NumIdDetCita, value); }
        public string StrArchivoHistorialXML { get => _StrArchivoHistorialXML; set => this.SetProperty(ref _StrArchivoHistorialXML, value); }
        /// <summary>
        /// NumIdPlantilla is a non-nullable int, so every file refers to a template id, 0 if never
        /// set.
        /// </summary>
        public int NumIdPlantilla { get => _NumIdPlantilla; set => this.SetProperty(ref _NumIdPlantilla, value); }
        public decimal NumIdFolio { get => _NumIdFolio; set => this.SetProperty(ref _NumIdFolio, value); }
        /// <summary>
        /// BitFirmado is false by default, so a new file counts as unsigned until it is set
        /// explicitly.
        /// </summary>
        public bool BitFirmado { get => _BitFirmado; set => this.SetProperty(ref _BitFirmado, value); }

        /// <summary>
        /// Both links are [Ignore] and start null; they must be filled from NumIdDetCita and
        /// NumIdPlantilla by the caller.
        /// </summary>
        [Ignore]
        public virtual Merlin_Citas_Detalle Merlin_Citas_Detalle { get => _Merlin_Citas_Detalle; set => this.SetProperty(ref _Merlin_Citas_Detalle, value); }
        [Ignore]
        public virtual Merlin_Plantillas Merlin_Plantillas { get => _Merlin_Plantillas; set => this.SetProperty(ref _Merlin_Plantillas, value); }

        private decimal _NumIdEncCita;
        private decimal _NumIdDetCita;
        private string _StrArchivoHistorialXML;
        private int _NumIdPlantilla;
        private decimal _NumIdFolio;
        private bool _BitFirmado;
        private Merlin_Citas_Detalle _Merlin_Citas_Detalle;
        private Merlin_Plantillas _Merlin_Plantillas;
    }
}
