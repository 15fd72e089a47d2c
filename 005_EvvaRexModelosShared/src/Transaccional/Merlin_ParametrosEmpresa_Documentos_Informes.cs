/*
 * Holds one document or report entry: string descriptors, creation data, a nullable report id and
 * a set of boolean switches. It also has one navigation collection, which SQLite-net's [Ignore]
 * keeps out of the table mapping. Every setter goes through BaseModel.SetProperty. The constructor
 * assigns an empty collection, so callers can add related Merlin_Terceros_Documentos_Informes
 * entries without a null check.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ParametrosEmpresa_Documentos_Informes : BaseModel
    {
        public Merlin_ParametrosEmpresa_Documentos_Informes()
        {
            // The collection is assigned through its setter. Code that skips this constructor, or
            // later assigns null, leaves the property null.
            this.Merlin_Terceros_Documentos_Informes = new ObservableCollection<Merlin_Terceros_Documentos_Informes>();
        }

        private string _StrIdDocumento;
        private string _StrDescripcion;
        private string _StrGrupo;
        /// <summary>
        /// DatFechaCrea is not nullable, so an entry whose creation date was never set reads as
        /// DateTime.MinValue, not null.
        /// </summary>
        private DateTime _DatFechaCrea;
        private string _StrUsuarioCrea;
        private bool _BitPersonalizableTercero;
        private string _StrIdArchivo;
        /// <summary>
        /// This id is nullable and is the only numeric id in the class, so null means no report id
        /// is stored. The non-null case is the only one where the value can be used as a number.
        /// </summary>
        private int? _IdReporte;
        /// <summary>
        /// All the bool flags from here to EsEtiqueta default to false. An entry built without
        /// setting them is therefore not exportable, not printable and not a label, and it does not
        /// show parameter prompts. The class does not check combinations of flags against each
        /// other.
        /// </summary>
        private bool _ShowParametererPrompts;
        /// <summary>
        /// MetadataParms is kept as a raw string. This class does no parsing or validation of its
        /// content.
        /// </summary>
        private string _MetadataParms;
        private bool _ExportableAExcel;
        private bool _Imprimible;
        private bool _ReporteDotNet;
        private bool _EsEtiqueta;
        private ObservableCollection<Merlin_Terceros_Documentos_Informes> _Merlin_Terceros_Documentos_Informes;

        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value); }
        }

        public string StrDescripcion
        {
            get { return _StrDescripcion; }
            set { SetProperty(ref _StrDescripcion, value); }
        }

        public string StrGrupo
        {
            get { return _StrGrupo; }
            set { SetProperty(ref _StrGrupo, value); }
        }

        public DateTime DatFechaCrea
        {
            get { return _DatFechaCrea; }
            set { SetProperty(ref _DatFechaCrea, value); }
        }

        public string StrUsuarioCrea
        {
            get { return _StrUsuarioCrea; }
            set { SetProperty(ref _StrUsuarioCrea, value); }
        }

        public bool BitPersonalizableTercero
        {
            get { return _BitPersonalizableTercero; }
            set { SetProperty(ref _BitPersonalizableTercero, value); }
        }

        public string StrIdArchivo
        {
            get { return _StrIdArchivo; }
            set { SetProperty(ref _StrIdArchivo, value); }
        }

        public int? IdReporte
        {
            get { return _IdReporte; }
            set { SetProperty(ref _IdReporte, value); }
        }

        public bool ShowParametererPrompts
        {
            get { return _ShowParametererPrompts; }
            set { SetProperty(ref _ShowParametererPrompts, value); }
        }

        public string MetadataParms
        {
            get { return _MetadataParms; }
            set { SetProperty(ref _MetadataParms, value); }
        }

        public bool ExportableAExcel
        {
            get { return _ExportableAExcel; }
            set { SetProperty(ref _ExportableAExcel, value); }
        }

        public bool Imprimible
        {
            get { return _Imprimible; }
            set { SetProperty(ref _Imprimible, value); }
        }

        public bool ReporteDotNet
        {
            get { return _ReporteDotNet; }
            set { SetProperty(ref _ReporteDotNet, value); }
        }

        public bool EsEtiqueta
        {
            get { return _EsEtiqueta; }
            set { SetProperty(ref _EsEtiqueta, value); }
        }

        /// <summary>
        /// [Ignore] tells SQLite-net to skip this property, so it is neither stored nor loaded with
        /// the row and must be filled separately.
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Terceros_Documentos_Informes> Merlin_Terceros_Documentos_Informes
        {
            get { return _Merlin_Terceros_Documentos_Informes; }
            set { SetProperty(ref _Merlin_Terceros_Documentos_Informes, value); }
        }
    }
}
