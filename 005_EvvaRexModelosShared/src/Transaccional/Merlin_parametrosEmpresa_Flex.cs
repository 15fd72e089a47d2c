/*
 * Holds one configurable parameter row: its group, order, name, description, type text, a value in
 * one of four typed columns (NumValue, BitValue, StrValue, DatValue), a parameter-list string, a
 * control type, a methods string and a Deprecated flag. The first block of properties (IsEnabled,
 * SearchParms, CampoValor, Modelo, Opciones, OpcionSeleccionada) is marked so sqlite-net skips it,
 * so those values live only in memory. The navigation object Merlin_parametrosEmpresa_Flex_Enc is
 * also skipped. Every setter goes through the base class's SetProperty.
 */
#pragma warning disable 1591

namespace EvvaRex.Modelos.Shared.Transaccional
{
    using System;
    using System.Collections.ObjectModel;
	using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
	using Newtonsoft.Json;
    using SQLite;
    using EvvaRex.Modelos.Shared.Base;
    using EvvaRex.Modelos.Shared.Enums;

    public class Merlin_parametrosEmpresa_Flex : BaseModel
    {
        #region triggers
        /// <summary>
        /// Defaults to false and is never stored, so each loaded instance starts with it false
        /// until a caller sets it.
        /// </summary>
        private bool _IsEnabled;

        [IgnoreAttribute]
        public bool IsEnabled
        {
            get
            {
                return _IsEnabled;
            }

            set
            {
                SetProperty(ref _IsEnabled, value);
            }
        }
        /// <summary>
        /// Typed as object, so any value fits and callers must cast it back; it is not persisted.
        /// </summary>
        private object _SearchParms;
        [IgnoreAttribute]
        public object SearchParms
        {
            get
            {
                return _SearchParms;
            }

            set
            {
                SetProperty(ref _SearchParms, value);
            }
        }
        /// <summary>
        /// CampoValor and Modelo are free strings kept only in memory; their content is not checked
        /// here.
        /// </summary>
        private string _CampoValor;
        [IgnoreAttribute]
        public string CampoValor
        {
            get { return _CampoValor; }
            set { SetProperty(ref _CampoValor, value); }
        }
        private string _Modelo;
        [IgnoreAttribute]
        public string Modelo
        {
            get
            { return _Modelo; }
            set
            {
                SetProperty(ref _Modelo, value);
            }
        }
        /// <summary>
        /// Opciones is not created here and stays null until assigned. OpcionSeleccionada is set
        /// independently, and nothing checks that it belongs to Opciones.
        /// </summary>
        private ObservableCollection<IntEnumList> _Opciones;
        [IgnoreAttribute]
        public ObservableCollection<IntEnumList> Opciones
        {
            get { return _Opciones; }
            set
            {
                SetProperty(ref _Opciones, value);
            }
        }
        private IntEnumList _OpcionSeleccionada;
        [IgnoreAttribute]
        public IntEnumList OpcionSeleccionada
        {
            get { return _OpcionSeleccionada; }
            set
            {
                SetProperty(ref _OpcionSeleccionada, value);
            }
        }
        private int _IntIdGrupoParametros;
        /// <summary>
        /// Intorden is nullable, so a row may have no position; any ordering by it has to decide
        /// where nulls go.
        /// </summary>
        private Nullable<int> _Intorden;
        private string _StrNombreParametro;
        private string _StrDescripcion;
        private string _StrTipo;
        /// <summary>
        /// All four value columns are nullable and independent, so a row can carry values in
        /// several of them or in none. StrTipo does not select among them in this class.
        /// </summary>
        private Nullable<decimal> _NumValue;
        private Nullable<bool> _BitValue;
        private string _StrValue;
        /// <summary>
        /// StrParameterList, StrControlType and StrMethods are plain strings; this class neither
        /// parses nor validates them.
        /// </summary>
        private string _StrParameterList;
        private string _StrControlType;
        private string _StrMethods;
        private Nullable<DateTime> _DatValue;
        /// <summary>
        /// A stored bool that defaults to false; nothing here filters out rows where it is true.
        /// </summary>
        private bool _Deprecated;
        private Merlin_parametrosEmpresa_Flex_Enc _Merlin_parametrosEmpresa_Flex_Enc;

        public int IntIdGrupoParametros
        {
            get
            {
                return _IntIdGrupoParametros;
            }

            set
            {
                SetProperty(ref _IntIdGrupoParametros, value);
            }
        }
        public Nullable<int> Intorden
        {
            get
            {
                return _Intorden;
            }

            set
            {
                SetProperty(ref _Intorden, value);
            }
        }
        public string StrNombreParametro
        {
            get
            {
                return _StrNombreParametro;
            }

            set
            {
                SetProperty(ref _StrNombreParametro, value);
            }
        }
        public string StrDescripcion
        {
            get
            {
                return _StrDescripcion;
            }

            set
            {
                SetProperty(ref _StrDescripcion, value);
            }
        }
        public string StrTipo
        {
            get
            {
                return _StrTipo;
            }

            set
            {
                SetProperty(ref _StrTipo, value);
            }
        }
        public Nullable<decimal> NumValue
        {
            get
            {
                return _NumValue;
            }

            set
            {
                SetProperty(ref _NumValue, value);
            }
        }
        public Nullable<bool> BitValue
        {
            get
            {
                return _BitValue;
            }

            set
            {
                SetProperty(ref _BitValue, value);
            }
        }
        public string StrValue
        {
            get
            {
                return _StrValue;
            }

            set
            {
                SetProperty(ref _StrValue, value);
            }
        }
        public string StrParameterList
        {
            get
            {
                return _StrParameterList;
            }

            set
            {
                SetProperty(ref _StrParameterList, value);
            }
        }
        public string StrControlType
        {
            get
            {
                return _StrControlType;
            }

            set
            {
                SetProperty(ref _StrControlType, value);
            }
        }
        public string StrMethods
        {
            get
            {
                return _StrMethods;
            }

            set
            {
                SetProperty(ref _StrMethods, value);
            }
        }
        public Nullable<DateTime> DatValue
        {
            get
            {
                return _DatValue;
            }

            set
            {
                SetProperty(ref _DatValue, value);
            }
        }
        public bool Deprecated
        {
            get
            {
                return _Deprecated;
            }

            set
            {
                SetProperty(ref _Deprecated, value);
            }
        }

    
        /// <summary>
        /// Excluded from the table and not loaded from IntIdGrupoParametros here; it stays null
        /// until a caller assigns it.
        /// </summary>
        [IgnoreAttribute]
        public virtual Merlin_parametrosEmpresa_Flex_Enc Merlin_parametrosEmpresa_Flex_Enc
        {
            get
            {
                return _Merlin_parametrosEmpresa_Flex_Enc;
            }

            set
            {
                SetProperty(ref _Merlin_parametrosEmpresa_Flex_Enc, value);
            }
        }
    }
    #endregion
}
