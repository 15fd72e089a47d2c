/*
 * Holds one patient-history record as a bindable model, with every property stored in a backing
 * field and assigned through BaseModel's SetProperty. NumIdCita, NumIdTercero and
 * NumIdPacienteVeterinario hold the linked ids, and StrArchivoHistorialXML holds the history as a
 * single string. Mes groups these records into its Eventos collection.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Salud
{
    public class HistorialPaciente : BaseModel
    {
        decimal _NumIdCita;
        public decimal NumIdCita
        {
            get { return _NumIdCita; }
            set { SetProperty(ref _NumIdCita, value); }
        }

        decimal _NumIdTercero;
        public decimal NumIdTercero
        {
            get { return _NumIdTercero; }
            set { SetProperty(ref _NumIdTercero, value); }
        }

        decimal _NumIdPacienteVeterinario;
        public decimal NumIdPacienteVeterinario
        {
            get { return _NumIdPacienteVeterinario; }
            set { SetProperty(ref _NumIdPacienteVeterinario, value); }
        }

        /// <summary>
        /// The whole history is kept as one string. Nothing in this class parses or validates it as
        /// XML.
        /// </summary>
        String _StrArchivoHistorialXML;
        public String StrArchivoHistorialXML
        {
            get { return _StrArchivoHistorialXML; }
            set { SetProperty(ref _StrArchivoHistorialXML, value); }
        }

        DateTime _DatFechaIni;
        public DateTime DatFechaIni
        {
            get { return _DatFechaIni; }
            set { SetProperty(ref _DatFechaIni, value); }
        }

        /// <summary>
        /// Anio and Mes are stored apart from DatFechaIni, and nothing here keeps them in step with
        /// it.
        /// </summary>
        Int32 _Anio;
        public Int32 Anio
        {
            get { return _Anio; }
            set { SetProperty(ref _Anio, value); }
        }

        Int32 _Mes;
        public Int32 Mes
        {
            get { return _Mes; }
            set { SetProperty(ref _Mes, value); }
        }


        String _StrDescripcionPlantilla;
        public String StrDescripcionPlantilla
        {
            get { return _StrDescripcionPlantilla; }
            set { SetProperty(ref _StrDescripcionPlantilla, value); }
        }

        Boolean _BitFirmado;
        public Boolean BitFirmado
        {
            get { return _BitFirmado; }
            set { SetProperty(ref _BitFirmado, value); }
        }
    }
}
