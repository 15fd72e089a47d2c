/*
 * Model of one field in a file type layout. It holds a decimal Id, the parent Codigo, a Secuencia
 * position, the field name, its length and decimal places, and the table and column name that hold
 * its value. The parent EvvaRex_Salud_RIPS_TipoArchivo object is Ignore-marked and starts null, so
 * only Codigo links the row to its type when stored.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Salud_RIPS_TipoArchivoDetalle : BaseModel
    {
        decimal _Id;
        public decimal Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }
        string _Codigo;
        public string Codigo
        {
            get { return _Codigo; }
            set { SetProperty(ref _Codigo, value); }
        }
        /// <summary>
        /// Secuencia gives the field's place in the layout. This class does not check that it is
        /// unique or gapless within one Codigo.
        /// </summary>
        int _Secuencia;
        public int Secuencia
        {
            get { return _Secuencia; }
            set { SetProperty(ref _Secuencia, value); }
        }
        string _NombreCampo;
        public string NombreCampo
        {
            get { return _NombreCampo; }
            set { SetProperty(ref _NombreCampo, value); }
        }
        /// <summary>
        /// Longitud and Decimales are separate ints. For a field with Longitud 10 and Decimales 2,
        /// nothing here says whether the 2 are counted inside the 10.
        /// </summary>
        int _Longitud;
        public int Longitud
        {
            get { return _Longitud; }
            set { SetProperty(ref _Longitud, value); }
        }
        int _Decimales;
        public int Decimales
        {
            get { return _Decimales; }
            set { SetProperty(ref _Decimales, value); }
        }
        string _TablaQueLoContiene;
        public string TablaQueLoContiene
        {
            get { return _TablaQueLoContiene; }
            set { SetProperty(ref _TablaQueLoContiene, value); }
        }
        string _NombreEnContenedor;
        public string NombreEnContenedor
        {
            get { return _NombreEnContenedor; }
            set { SetProperty(ref _NombreEnContenedor, value); }
        }
        EvvaRex_Salud_RIPS_TipoArchivo _EvvaRex_Salud_RIPS_TipoArchivo;
        [IgnoreAttribute]
        public virtual EvvaRex_Salud_RIPS_TipoArchivo EvvaRex_Salud_RIPS_TipoArchivo
        {
            get { return _EvvaRex_Salud_RIPS_TipoArchivo; }
            set { SetProperty(ref _EvvaRex_Salud_RIPS_TipoArchivo, value); }
        }
    }
}
