/*
 * Sets out the contract for a spreadsheet import. It covers the full and user-visible property
 * lists, the group of those properties being worked on, and a validation state. Its operations
 * check a row's structure, a single row's data and a batch of rows with progress reporting. It
 * then uploads with progress, fills the property lists, and cleans up. Deserialize rebuilds a
 * property list from JSON, and PropertiesLoaded flags whether the lists have been filled.
 */
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Excel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;

namespace EvvaRex.Administrativo.BO.Import
{
    public interface IImportConfig : INotifyPropertyChanged
    {
        #region Properties

        string Descripcion { get; set; }

        string DescripcionGrupoSeleccionado { get; set; }

        ImportGroup SelectedGroup { get; set; }

        ObservableCollection<IImportProperty> PropertiesList { get; set; }

        ObservableCollection<IImportProperty> UserPropertiesList { get; set; }

        ObservableCollection<ImportGroup> Groups { get; set; }

        EstadoProceso EstadoValidar { get; set; }

        #endregion

        Task ValidateRowStruct(ExcelRow fila);

        Task<EstadoProceso> ValidateRowData(object data);

        Task<EstadoProceso> ValidateBulkData(List<ExcelRow> filas, ProgresoTarea progreso);

        Task UpLoad(ProgresoTarea progreso);

        Task AddProperties();

        void CleanUp();

        List<IImportProperty> Deserialize(string jsonPropertiesList);

        bool PropertiesLoaded { get; set; }
    }


}
