using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Windows;
using EvvaRex.Recursos.Lenguaje;




namespace EvvaRex.Administrativo.BO.Import
{
    /// <summary>
    /// Cada columna en Excel a exportar (pueden no estar en el mismo orden en el archivo). 
    /// Vincula el nombre de la columna en Excel con la propiedad que lo almacena en la instancia de la clase donde se actualizan los valores enlazados con el modelo.
    /// </summary>
    public class ImportPropertyBase : EvvaRex.Modelos.Shared.Base.BaseModelPrimario, IImportProperty
    {
        ExcelColumnParms _ColParms;
        /// <summary>
        /// Esta propiedad no se incluye en la deserialización.
        /// Actualmente solo se usa cuando se para a tabla de emparejamientos.
        /// </summary>
        public ExcelColumnParms ColParms { get => _ColParms; set => SetProperty(ref _ColParms, value); }

        string _ExcelColumn;
        public string ExcelColumn { get => _ExcelColumn; set => SetProperty(ref _ExcelColumn, value); }

        string _ExcelHeaderLabel;
        public string ExcelHeaderLabel { get => _ExcelHeaderLabel; set => SetProperty(ref _ExcelHeaderLabel, value); }

        string _ColumnName;
        public string ColumnName { get => _ColumnName; set => SetProperty(ref _ColumnName, value); }

        bool _NotAllowedForUser;
        public bool NotAllowedForUser { get => _NotAllowedForUser; set => SetProperty(ref _NotAllowedForUser, value); }

        string _Description;
        public string Description { get => _Description; set => SetProperty(ref _Description, value); }

        Type _ExpectedValueType;
        /// <summary>
        /// Used as the target type of Convert.ChangeType during import, so it must be set before
        /// values are converted.
        /// </summary>
        public Type ExpectedValueType { get => this._ExpectedValueType; set => this.SetProperty(ref this._ExpectedValueType, value); }

        string _DefaultValue;
        public string DefaultValue { get => _DefaultValue; set => SetProperty(ref _DefaultValue, value); }

        bool _IsOptional;
        public bool IsOptional { get => _IsOptional; set => SetProperty(ref _IsOptional, value); }

        int _Group;
        public int Group { get => _Group; set => SetProperty(ref _Group, value); }


        /// <summary>
        /// Deserialización: Se controla el envío/recepción del canal que enviará un gran volumen de información en JSON.
        /// Este ImportPropertyBase es la propiedad de la clase con el resource de las labels traducido.
        /// </summary>
        public ImportPropertyBase()
            {
            }

        /// <summary>
        /// Only this constructor creates LimpiarEmparejamientoCommand; the parameterless one leaves
        /// it null. Description is looked up in the resources using the column name as key, and is
        /// null if that key is missing.
        /// </summary>
        public ImportPropertyBase(string columName)
            {
            LimpiarEmparejamientoCommand = new EvvaRex.Modelos.Shared.Base.DelegateCommandBase((object p) => this.ExecuteLimpiarEmparejamiento(p), (object p) => this.CanExecuteLimpiarEmparejamiento(p));

            if (!String.IsNullOrEmpty(columName))
                {
                ColumnName = columName;
                Description = Rs.GetString(columName);
                }
            }

        /// <summary>
        /// Field initializers run before constructor bodies, so Rs already exists when the
        /// constructor looks up Description.
        /// </summary>
        public System.Resources.ResourceManager Rs = new System.Resources.ResourceManager(typeof(ImportProperties));

        public DelegateCommandBase LimpiarEmparejamientoCommand { get; set; }

        /// <summary>
        /// Comando IImportProperty
        /// </summary>
        /// <returns></returns>
        public bool CanExecuteLimpiarEmparejamiento(object p)
            {
            return true;            
            }


        /// <summary>
        /// Comando IImportProperty
        /// </summary>
        /// <returns></returns>
        public void ExecuteLimpiarEmparejamiento(object p)
            {
            // Clears both ends of the pairing. The back-reference in ColParms is reset before
            // ColParms itself is dropped, so the column parameters no longer point at this
            // property.
            this.ExcelColumn = default;
            this.ExcelHeaderLabel = default;
            if (this.ColParms != null)  //en la configuración, no tiene valores
                this.ColParms.IImportProp = default;
            this.ColParms = default;
            }


        }
    }
