/*
 * Lookup model of a file type keyed by a string Codigo, with a description and two flags,
 * Implementado and Obligatorio. Its detail rows are kept in an in-memory collection. Every setter
 * goes through BaseModel.SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.ObjectModel;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// File type definition keyed by Codigo that holds its field rows in
    /// EvvaRex_Salud_RIPS_TipoArchivoDetalle.
    /// </summary>
    public class EvvaRex_Salud_RIPS_TipoArchivo : BaseModel
    {
        public EvvaRex_Salud_RIPS_TipoArchivo()
        {
            // The detail list starts empty, not null. Adding a row does not set that row's Codigo
            // or its back reference, which EvvaRex_Salud_RIPS_TipoArchivoDetalle holds on its own.
            EvvaRex_Salud_RIPS_TipoArchivoDetalle = new ObservableCollection<EvvaRex_Salud_RIPS_TipoArchivoDetalle>();
        }
        string _Codigo;
        public string Codigo
        {
            get { return _Codigo; }
            set { SetProperty(ref _Codigo, value); }
        }
        string _Descripcion;
        public string Descripcion
        {
            get { return _Descripcion; }
            set { SetProperty(ref _Descripcion, value); }
        }
        /// <summary>
        /// Implementado and Obligatorio are independent, so this class allows a type that is
        /// required but not implemented. Callers must check both.
        /// </summary>
        bool _Implementado;
        public bool Implementado
        {
            get { return _Implementado; }
            set { SetProperty(ref _Implementado, value); }
        }
        bool _Obligatorio;
        public bool Obligatorio
        {
            get { return _Obligatorio; }
            set { SetProperty(ref _Obligatorio, value); }
        }
        ObservableCollection<EvvaRex_Salud_RIPS_TipoArchivoDetalle> _EvvaRex_Salud_RIPS_TipoArchivoDetalle;
        [IgnoreAttribute]
        public virtual ObservableCollection<EvvaRex_Salud_RIPS_TipoArchivoDetalle> EvvaRex_Salud_RIPS_TipoArchivoDetalle
        {
            get { return _EvvaRex_Salud_RIPS_TipoArchivoDetalle; }
            set { SetProperty(ref _EvvaRex_Salud_RIPS_TipoArchivoDetalle, value); }
        }
    }
}
