using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using EvvaRex.BussinessObjects;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Excel;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;

namespace EvvaRex.Administrativo.BO.Import
{
    /// <summary>
    /// Base for an import configuration: it holds the column-to-property map and turns Excel cells
    /// into property values. Subclasses must override AddProperties, ValidateRowStruct, UpLoad,
    /// ValidateBulkData, CleanUp and Deserialize, because the base versions throw
    /// NotImplementedException.
    /// </summary>
    public class ImportConfigBase : EvvaRex.Modelos.Shared.Base.BaseModel, IImportConfig
    {
        bool _PropertiesLoaded;
        public bool PropertiesLoaded { get { return _PropertiesLoaded; } set { SetProperty(ref _PropertiesLoaded, value); } }

        ImportGroup _SelectedGroup;
        public ImportGroup SelectedGroup { get => _SelectedGroup; set => SetProperty(ref _SelectedGroup, value); }

        string _Descripcion;
        public string Descripcion { get => _Descripcion; set => SetProperty(ref _Descripcion, value); }

        string _DescripcionGrupoSeleccionado;
        public string DescripcionGrupoSeleccionado { get => _DescripcionGrupoSeleccionado; set => SetProperty(ref _DescripcionGrupoSeleccionado, value); }

        ObservableCollection<IImportProperty> _UserPropertiesList;
        public ObservableCollection<IImportProperty> UserPropertiesList { get => _UserPropertiesList; set => SetProperty(ref _UserPropertiesList, value); }

        ObservableCollection<IImportProperty> _PropertiesList;
        public ObservableCollection<IImportProperty> PropertiesList { get => _PropertiesList; set => SetProperty(ref _PropertiesList, value); }

        ObservableCollection<ImportGroup> _Groups;
        public ObservableCollection<ImportGroup> Groups { get => _Groups; set => SetProperty(ref _Groups, value); }


        /// <summary>
        /// AddProperties is virtual and runs here, before the derived constructor body, so an
        /// override must not depend on fields that body sets. The base version throws
        /// synchronously, so a subclass that does not override it cannot be constructed.
        /// </summary>
        public ImportConfigBase():base()
            {
            PropertyChanged += ImportConfigBase_PropertyChanged;
            AddProperties();
            }

        /// <summary>
        /// Recupera las propiedades de la tabla que serán exportadas para el grupo seleccionado.
        /// Las ordena por opcionalidad y descripción.
        /// Establece un filtro en la lista de mostrar solo aquellas propiedades que no se ocultan en el grupo seleccionado
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void ImportConfigBase_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
            // Only a change of SelectedGroup rebuilds the list the user sees; other property
            // changes are ignored.
            if(e.PropertyName== "SelectedGroup")
                {
                if(SelectedGroup!=null)
                    {
                    DescripcionGrupoSeleccionado = String.Format(Labels.IMPORT_Propiedades, SelectedGroup.Descripcion);
                    //hay que añadir propiedades
                    if (PropertiesList == null) await AddProperties();

                    // If AddProperties still leaves PropertiesList null, UserPropertiesList keeps
                    // its previous contents.
                    if (PropertiesList != null)
                        {
                        // Ordering on a bool puts false first, so required properties come before
                        // optional ones, each block sorted by Description.
                        UserPropertiesList = new ObservableCollection<IImportProperty>(
                            this.PropertiesList.Where(x => x.NotAllowedForUser == false && x.Group == SelectedGroup.Id)    //las que no se ocultan y tiene su mismo grupo
                                                .OrderBy(o => o.IsOptional)
                                                .ThenBy(o => o.Description));
                        }


                    }
                }

            }

        /// <summary>
        /// Indica validaciones individuales (a nivel de propiedad) que será llevadas a cabo antes de subir la fila a Merlin.  
        /// El método a ejecutar ha de ponerse en el Command IValidateCommand de la propiedad y siempre recibe la fila que se está
        /// procesando en la que se encuentra el from de ValidarFila.
        /// Las inconsistencias que pueda encontrar habrá que registrarlas en la propiedad validable de la fila procesada:
        /// ((EvvaRex.Modelos.Shared.Excel.ExcelRow)fila).EstadoValidar.AddInconsistencia(Labels.GENERAL_Importar, mensaje);
        /// </summary>
        /// <param name="fila"></param>
        /// <returns></returns>
        /// <exception cref="NotImplementedException"></exception>
        public virtual Task ValidateRowStruct(ExcelRow fila)
            {
            throw new NotImplementedException("IImportConfig.ValidateRowStruct debe ser implementado en cada instancia");
            }

        /// <summary>
        /// Indica validaciones a nivel de fila que habrá que realizar antes de subir información a Merlin.
        /// Se ejecuta justo antes de iniciar el proceso de Upload
        /// </summary>
        /// <param name="fila"></param>
        /// <returns></returns>
        public virtual async Task<EstadoProceso> ValidateRowData(object fila)
            {
            // Throws InvalidCastException if fila does not implement IValidable. The base always
            // records an inconsistency, so every row fails unless a subclass overrides this.
            IValidable validable = (IValidable)fila;
            validable.EstadoValidar.AddInconsistencia(Labels.GENERAL_Importar, Errores.IMPORTAR_DataValidationNotSet);
            return validable.EstadoValidar;
            }

        /// <summary>
        /// De momento manteniendo la funcionalidad previo a la creacion de IImportConfig.
        /// Referencia a idtablainclude
        /// Accede al método correspondiente en IImportConfigs y comprueba los registros que serán subidos contra Merlin.
        /// Por ejemplo: hay codigos de item que no existen
        /// </summary>
        /// <param name="filas"></param>
        /// <param name="progreso"></param>
        /// <returns></returns>
        /// <exception cref="NotImplementedException"></exception>
        public virtual async Task<EstadoProceso> ValidateBulkData(List<ExcelRow> filas, ProgresoTarea progreso)
            {
            await Task.Factory.StartNew(() =>
            {
                return true;
            });

            // Thrown after the await, so callers see it as a faulted Task rather than at the call.
            throw new NotImplementedException("ImportConfigBase.ValidateBulkData");
            }

        /// <summary>
        /// Declarado dentro de IImportConfig.
        /// Método para eliminar las hojas creadas a partir del uso de ImportHelpers.CreateParamsWorksheet.
        /// </summary>
        /// <exception cref="NotImplementedException"></exception>
        public virtual void CleanUp()
            {
            throw new NotImplementedException("ImportConfigBase.CleanUp()");
            }

        /// <summary>
        /// Instrucciones XPOSQL que serán invocadas desde DoWork (dentro del ImportController) 
        /// $body
        /// $body.COALESCE(@M_EZPNR,@M_EKBNR) fhARM_CODIGO,
        /// $body.COALESCE(@M_EKBNR,@M_EZPNR) fh_SENAL$[3:], 
        /// $body.COALESCE(@M_ECNLR,@M_EBELN) fhNUMERO,
        /// $body.@M_BUDAT fhFECHA,
        /// $body.findposxxx(@M_BUDAT) fhPERIODO_ID,
        /// $body.@M_MATNR fhPRODUCTOS_CODIGO,
        /// $body.TechCrear fhUSUARIO_ID,
        /// $body.nohex(substr(@M_VGTYP,1,1)) fh_TRANSFERENCIA$[0]
        /// </summary>
        /// <param name="progreso"></param>
        /// <returns></returns>
        /// <exception cref="NotImplementedException"></exception>
        public virtual Task UpLoad(ProgresoTarea progreso)
            {
            throw new NotImplementedException("IImportConfig.UpLoad debe ser implementado en cada instancia");
            }


        #region Otros

        /// <summary>
        ///  Métodos de apoyo varios.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="NotImplementedException"></exception>
        public virtual Task AddProperties()
            {
            throw new NotImplementedException("IImportConfig.AddProperties debe ser implementado en cada instancia");
            }

        /// <summary>
        /// Looks up the runtime type of MyClass, not T. The name match is case-sensitive. Returns
        /// null when no public instance property is named ColumnName.
        /// </summary>
        public static PropertyInfo GetPinfo<T>(T MyClass, IImportProperty prop)
            {
            return MyClass.GetType().GetProperty(prop.ColumnName, BindingFlags.Instance | BindingFlags.Public);
            }

        public static string GetExcelValue(ExcelRow fila, IImportProperty prop)
            {
            // No mapped column means no value, and the caller then falls back to DefaultValue.
            if (prop.ExcelColumn == null)
                return null;
            
            // Reads the row property named by ExcelColumn by reflection. InvokeMember throws
            // MissingMethodException if ExcelRow has no such property.
            if (fila.GetType().InvokeMember(prop.ExcelColumn, BindingFlags.GetProperty, null, fila, new object[] { }) == null) return null;

            // The cast to string throws InvalidCastException when the cell holds something else,
            // such as a DateTime. SetValueFromExcel relies on that to reach its date branch.
            string value = (string)((ExcelCell)fila.GetType().InvokeMember(prop.ExcelColumn, BindingFlags.GetProperty, null, fila, new object[] { })).Value;
            // Only for decimals is a whitespace-only cell treated as empty, for example "  " gives
            // null. Other types keep the blank text.
            if (prop.ExpectedValueType == typeof(Decimal))            
                {
                if (String.IsNullOrWhiteSpace(value))
                    return null;
                }
            return value;
            }

        public static List<string> GetExcelColumnData(List<ExcelRow> filas, IImportProperty prop)
            {
            // Every row must have a non-null cell for prop.ExcelColumn; there is no null handling
            // here.
            var lstData = filas.Select(s => (string)((ExcelCell)s.GetType().InvokeMember(prop.ExcelColumn, BindingFlags.GetProperty, null, s, new object[] { })).Value).ToList();
            return lstData;
            }

        public static DateTime? GetExcelDateTimeValue(ExcelRow fila, IImportProperty prop)
            {
            if (fila.GetType().InvokeMember(prop.ExcelColumn, BindingFlags.GetProperty, null, fila, new object[] { }) == null) return null;

            // The cell Value must be a boxed DateTime, otherwise unboxing throws
            // InvalidCastException.
            return (DateTime)((ExcelCell)fila.GetType().InvokeMember(prop.ExcelColumn, BindingFlags.GetProperty, null, fila, new object[] { })).Value;
            }

        #endregion

        #region Conversión de valores

        /// <summary>
        /// Implementa la conversión de la propiedad encontrada en el objeto de excel
        /// fila, columna, mensaje, value, inner
        /// </summary>
        /// <returns></returns>
        public EstadoProceso SetValueFromExcel<T>(T myClass, string value, IImportProperty prop, ExcelRow fila, IImportProperty dummieProp = null)
            {
            
            // Failures are recorded on fila.EstadoValidar, never on this object, so the returned
            // estado does not show whether conversion worked.
            var estado_operacion = new EstadoProceso(prop);

            try
                {
                PropertyInfo pro_info = GetPinfo(myClass, prop);
                               
                // If ColumnName matches no property, pro_info is null and this line throws; the
                // outer catch then records the value as invalid.
                string nt = pro_info.PropertyType.FullName;

                // dummieProp, when given, only chooses which Excel column is read. The target type
                // and DefaultValue still come from prop.
                var hprop = prop;
                if(dummieProp !=null)                
                    hprop = dummieProp;
                

                if (pro_info != null)
                    {
                    try
                        {
                        //Si existe un ExcelColumn, buscamos el valor en el Excel
                        if (hprop.ExcelColumn != null)
                            value = GetExcelValue(fila, hprop);

                        //Si con la búsqueda anterior no se ha cambiado el valor y existe un valor por defecto, usamos el valor por defecto
                        if ((value == null) && (prop.DefaultValue != null))
                            value = prop.DefaultValue;

                        // The literal text "null" clears the property.
                        if (value == "null")
                            {
                            pro_info.SetValue(myClass, null, null);
                            }
                        else
                            {
                            //Intenta convertir el valor usando ChangeType
                            //Si consigue la conversión lo asigna a la propiedad de la inyección

                            pro_info.SetValue(myClass, Convert.ChangeType(value, prop.ExpectedValueType), null);
                            }
                        }
                    catch (InvalidCastException)
                        {
                        try
                            {
                            //necesario tratar datetime y bool porque Convert.ChangeType(value, prop.ExpectedValueType) no tiene en cuenta el cultureinfo
                            if (nt.Contains("System.DateTime"))
                                {
                                // The cell is read again as a DateTime because it could not be
                                // read as text.
                                DateTime? datetv = GetExcelDateTimeValue(fila, hprop);
                                // FullName of DateTime? is "System.Nullable`1[[System.DateTime,
                                // ...]]", so both forms enter this branch. For a non-nullable
                                // target, an empty cell makes .Value throw, and the catch below
                                // records it.
                                if (nt.Contains("System.Nullable"))
                                    pro_info.SetValue(myClass, datetv, null);
                                else
                                    pro_info.SetValue(myClass, datetv.Value, null);
                                }
                            //se pone binding para soportar nullables
                            else
                                {
                                // Contains on FullName matches both the plain and the Nullable
                                // form. Converting to the underlying type is enough, because a
                                // boxed int can be set on an int? property.
                                if (nt.Contains("System.Int32"))
                                    pro_info.SetValue(myClass, Convert.ChangeType(value, typeof(Int32)), null);
                                else
                                  if (nt.Contains("System.Int16"))
                                    pro_info.SetValue(myClass, Convert.ChangeType(value, typeof(Int16)), null);
                                else
                                  if (nt.Contains("System.Decimal"))
                                    pro_info.SetValue(myClass, Convert.ChangeType(value, typeof(Decimal)), null);
                                else
                                  if (nt.Contains("System.Boolean"))
                                    {
                                    // For example "Si" becomes "true" and "F" becomes "false".
                                    // Unknown text passes through unchanged, so ChangeType throws
                                    // and the catch below records it.
                                    string value_converted = this.TransformBoolValue(value);
                                    pro_info.SetValue(myClass, Convert.ChangeType(value_converted, typeof(Boolean)), null);
                                    }
                                else
                                    {
                                    fila.EstadoValidar.AddInconsistencia(Labels.GENERAL_Importar, this.Error(prop, fila, value), TipoInconsistencia.Fallo, GrupoInconsistencias.Aplicacion);
                                    }
                                }
                            }
                        catch (Exception inner)
                            {
                            fila.EstadoValidar.AddInconsistencia(Labels.GENERAL_Importar, Error(prop, fila, value), inner, TipoInconsistencia.Fallo, GrupoInconsistencias.Aplicacion);
                            }
                        }
                    }
                }
            catch (Exception ex)
                {
                fila.EstadoValidar.AddInconsistencia(Labels.GENERAL_Importar, string.Format(Errores.IMPORTAR_ValorParaLaPropiedadNoEsValido, value, prop.ColumnName, prop.ExpectedValueType), ex, TipoInconsistencia.Fallo, GrupoInconsistencias.Aplicacion);
                }
            return estado_operacion;
            }


        private string TransformBoolValue(string value)
            {
            // The input is lower-cased before the lookup, so all entries must stay lower case.
            string[] trueAlternatives = { "true", "1", "si", "yes", "verdadero", "v" };
            string[] falseAlternatives = { "false", "0", "no", "falso", "f" };

            if(trueAlternatives.Contains(value.ToLower()))
                return "true";
            else
                {
                if (falseAlternatives.Contains(value.ToLower()))
                    return "false";
                else
                    return value;
                }
            }


        #endregion


        /// <summary>
        /// Serialización 
        /// </summary>
        /// <param name="jsonPropertiesList"></param>
        /// <returns></returns>
        public virtual List<IImportProperty> Deserialize(string jsonPropertiesList)
            {
            throw new NotImplementedException("ImportConfigBase.Deserialize");
            }

        public List<T> Deserialize<T>(string jsonPropertiesList)
            {
            List<T> lista = null;

            try
                {
                // Invalid JSON returns null and adds an inconsistency to this object's
                // EstadoValidar, so callers must check for null.
                lista = (List<T>)JsonConvert.DeserializeObject(jsonPropertiesList, typeof(List<T>));
                }
            catch (Exception ex)
                {
                this.EstadoValidar.AddInconsistencia(Labels.ARCHIVO_GuardarArchivo, Errores.ARCHIVO_XmlNoValido, ex, TipoInconsistencia.Fallo); 
                }
            return lista;
            }

        string Error(IImportProperty property, ExcelRow row, string value)
            {
            // The result is the formatted message followed by ", Fila " with the row id and ",
            // Columna " with the ExcelColumn name.
            string resultado = string.Format("{0}, Fila {1}, Columna {2}", string.Format(Errores.IMPORTAR_ValorParaLaPropiedadNoEsValido, value, property.ColumnName, property.ExpectedValueType), row.RowId, property.ExcelColumn);

            return resultado;
            }

        }
    }
