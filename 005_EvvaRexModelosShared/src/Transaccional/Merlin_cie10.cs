/*
 * Represents one ICD-10 diagnosis entry: its chapter, group and diagnosis ids with their
 * descriptions. It implements ISearchable so a search can read a key and display text from it. Key
 * and DisplayField are computed from IdDiagnostico and DescripcionDiagnosticoFull, and every other
 * value goes through BaseModel.SetProperty.
 */
using EvvaRex.Common.Interfaces;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_cie10 : BaseModel, ISearchable
    {
        // ISearchable: the key and text of the search (KeyField and SearchField of 041's BusquedaCie10).
        public object Key { get => IdDiagnostico; set { } }
        /// <summary>
        /// Also read-only in effect: assignments are dropped, and reads return
        /// DescripcionDiagnosticoFull, so changing that property changes the displayed text.
        /// </summary>
        public string DisplayField { get => DescripcionDiagnosticoFull; set { } }
        /// <summary>
        /// Chapter, group and diagnosis ids are all strings, so they keep any leading zeros or
        /// letters exactly as supplied.
        /// </summary>
        public string IdCapitulo { get => _IdCapitulo; set => this.SetProperty(ref _IdCapitulo, value); }
        public string DescripcionCapitulo { get => _DescripcionCapitulo; set => this.SetProperty(ref _DescripcionCapitulo, value); }
        public string IdGrupo { get => _IdGrupo; set => this.SetProperty(ref _IdGrupo, value); }
        public string NombreGrupo { get => _NombreGrupo; set => this.SetProperty(ref _NombreGrupo, value); }
        public string IdDiagnostico { get => _IdDiagnostico; set => this.SetProperty(ref _IdDiagnostico, value); }
        public string DescripcionDiagnostico { get => _DescripcionDiagnostico; set => this.SetProperty(ref _DescripcionDiagnostico, value); }
        /// <summary>
        /// DescripcionDiagnosticoFull is stored on its own and is not built from the other fields
        /// here; it stays null unless set, and then DisplayField returns null.
        /// </summary>
        public string DescripcionDiagnosticoFull { get => _DescripcionDiagnosticoFull; set => this.SetProperty(ref _DescripcionDiagnosticoFull, value); }

        private string _IdCapitulo;
        private string _DescripcionCapitulo;
        private string _IdGrupo;
        private string _NombreGrupo;
        private string _IdDiagnostico;
        private string _DescripcionDiagnostico;
        private string _DescripcionDiagnosticoFull;
    }
}
