/*
 * A SQLite-net model for one row of a sedes table. Scalar values live in private fields, and every
 * setter writes them through BaseModel's SetProperty. Properties marked Ignore (the search
 * parameters and three object references) are left out of the table mapping. The constructor
 * starts both child collections empty, while the single object reference starts as null.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Search;
using SQLite;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public partial class EvvaRex_Sedes : BaseModel
    {

        #region Declaraciones

        /// <summary>
        /// Kept only in memory: the matching property carries Ignore, so it is never read from or
        /// written to the database.
        /// </summary>
        private IEasySearchParms _QuickSearchParms;
        private int _Id;
        private string _Descripcion;
        private string _Direccion;
        private string _Telefono;
        private string _UsuarioSupervisor;
        private string _IdArchivoLogoSede;
        private bool _SedeActiva;
        private Nullable<int> _CajaDeLaSede;
        private string _RegistroMercantil;
        private string _CodigoGeo;
        private string _PostalZone;
        private string _MyColor;
        private ObservableCollection<Merlin_ParametrosEmpresa_Estaciones> _Merlin_ParametrosEmpresa_Estaciones;
        private ObservableCollection<EvvaRex_Sedes_Parametros_x_Modulo> _EvvaRex_Sedes_Parametros_x_Modulo;
        private Merlin_cajas _Merlin_cajas;
        #endregion Declaraciones

        #region Propiedades

        /// <summary>
        /// Ignore keeps this interface-typed property out of the columns. The three navigation
        /// properties below are excluded the same way, so only Id through MyColor are mapped.
        /// </summary>
        [Ignore]
        public IEasySearchParms QuickSearchParms
        {
            get { return _QuickSearchParms; }
            set { SetProperty(ref _QuickSearchParms, value); }
        }

        /// <summary>
        /// Both collections are created here, so code can add to them on a new instance without a
        /// null check. Merlin_cajas is not created and stays null until assigned. The setters still
        /// accept any value, null included, so later code can replace these lists.
        /// </summary>
        public EvvaRex_Sedes()
        {
            Merlin_ParametrosEmpresa_Estaciones = new ObservableCollection<Merlin_ParametrosEmpresa_Estaciones>();
            EvvaRex_Sedes_Parametros_x_Modulo = new ObservableCollection<EvvaRex_Sedes_Parametros_x_Modulo>();
        }

        public int Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }

        public string Descripcion
        {
            get { return _Descripcion; }
            set { SetProperty(ref _Descripcion, value); }
        }

        public string Direccion
        {
            get { return _Direccion; }
            set { SetProperty(ref _Direccion, value); }
        }

        public string Telefono
        {
            get { return _Telefono; }
            set { SetProperty(ref _Telefono, value); }
        }

        public string UsuarioSupervisor
        {
            get { return _UsuarioSupervisor; }
            set { SetProperty(ref _UsuarioSupervisor, value); }
        }

        public string IdArchivoLogoSede
        {
            get { return _IdArchivoLogoSede; }
            set { SetProperty(ref _IdArchivoLogoSede, value); }
        }

        /// <summary>
        /// A plain bool column, so a row read without a value gets false.
        /// </summary>
        public bool SedeActiva
        {
            get { return _SedeActiva; }
            set { SetProperty(ref _SedeActiva, value); }
        }

        /// <summary>
        /// Nullable, so a row can have no value here. It is a mapped column, while Merlin_cajas
        /// below is ignored, and nothing in this class sets either one from the other.
        /// </summary>
        public Nullable<int> CajaDeLaSede
        {
            get { return _CajaDeLaSede; }
            set { SetProperty(ref _CajaDeLaSede, value); }
        }

        public string RegistroMercantil
        {
            get { return _RegistroMercantil; }
            set { SetProperty(ref _RegistroMercantil, value); }
        }

        public string CodigoGeo
        {
            get { return _CodigoGeo; }
            set { SetProperty(ref _CodigoGeo, value); }
        }

        public string PostalZone
        {
            get { return _PostalZone; }
            set { SetProperty(ref _PostalZone, value); }
        }

        public string MyColor
        {
            get { return _MyColor; }
            set { SetProperty(ref _MyColor, value); }
        }

        /// <summary>
        /// Navigation collections are filled only by code outside this class. SQLite-net neither
        /// loads nor saves them.
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_ParametrosEmpresa_Estaciones> Merlin_ParametrosEmpresa_Estaciones
        {
            get { return _Merlin_ParametrosEmpresa_Estaciones; }
            set { SetProperty(ref _Merlin_ParametrosEmpresa_Estaciones, value); }
        }

        [Ignore]
        public virtual ObservableCollection<EvvaRex_Sedes_Parametros_x_Modulo> EvvaRex_Sedes_Parametros_x_Modulo
        {
            get { return _EvvaRex_Sedes_Parametros_x_Modulo; }
            set { SetProperty(ref _EvvaRex_Sedes_Parametros_x_Modulo, value); }
        }

        [Ignore]
        public virtual Merlin_cajas Merlin_cajas
        {
            get { return _Merlin_cajas; }
            set { SetProperty(ref _Merlin_cajas, value); }
        }

        #endregion Propiedades
    }
}
