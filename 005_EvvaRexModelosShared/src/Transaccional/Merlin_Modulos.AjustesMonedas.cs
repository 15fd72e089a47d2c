/*
 * Defines the data-model classes for header and totals layout flags, module sign factors, printing
 * and extra-report settings, record-type visibility, currencies and exchange rates. Every class
 * derives from BaseModel, and every property setter hands its backing field by ref to SetProperty.
 * Properties marked with the sqlite-net Ignore attribute hold related objects or collections that
 * the SQLite mapping skips, so they stay empty on loaded rows until other code fills them.
 * Merlin_Monedas also implements IEtiquetable and ISearchable by reading through to its own id and
 * name. Merlin_Monedas and Merlin_Monedas_TRM point at each other through paired collections and
 * paired references.
 */
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using SQLite;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <Summary>
    /// Configurara el layout de los encabezados al momento de realizar una consulta
    /// </Summary>
    public class Merlin_Modulos_BehaviorsEncabezado : BaseModel
	{

		#region Campos

        /// <summary>
        /// _Id is a decimal, while the customization link below is an int, so the two ids are not
        /// interchangeable without a conversion.
        /// </summary>
        decimal _Id;
        /// <summary>
        /// IdCustomization and the Merlin_Modulos_BehaviorsCustomization reference are set
        /// independently. Changing one never updates the other, so code that changes the owner must
        /// set both.
        /// </summary>
        int _IdCustomization;
        /// <summary>
        /// The three alias strings start null on a new instance. Nothing in this class supplies
        /// default text when they are unset.
        /// </summary>
        string _AliasShipTo;
        string _AliasTercero;
        string _AliasBodega;
        /// <summary>
        /// Every Mostrar and Captura flag is a plain bool, so it reads false on a new instance
        /// until it is set or loaded from a row.
        /// </summary>
        bool _MostrarDatosAuxiliaresPedido;
        bool _MostrarConceptoTransaccion;
        bool _MostrarTercero;
        bool _MostrarVendedor;
        bool _MostrarMoneda;
        bool _MostrarParametrosInventario;
        bool _MostrarShipTo;
        bool _MostrarFechaVencimiento;
        bool _MostrarListaPrecios;
        bool _MostrarProyectoDelCliente;
        bool _CapturaInfoDex;
        bool _CapturaCP;
        bool _CapturaIncoterm;
        bool _MostrarInfoCartera;

        /// <summary>
        /// The backing field for the related customization. It is excluded from storage by the
        /// Ignore attribute on its property.
        /// </summary>
        Merlin_Modulos_BehaviorsCustomization _Merlin_Modulos_BehaviorsCustomization;

        #endregion

        #region Propiedades


        /// <summary>
        /// Every setter in this class goes through SetProperty from BaseModel instead of assigning
        /// the field. Writing a backing field directly would bypass whatever SetProperty adds to
        /// the assignment.
        /// </summary>
        public decimal Id
        {
            get
            {
                return _Id;
            }
            set
            {
                SetProperty(ref _Id, value);
            }
        }
        public int IdCustomization
        {
            get
            {
                return _IdCustomization;
            }
            set
            {
                SetProperty(ref _IdCustomization, value);
            }
        }
        public string AliasShipTo
        {
            get
            {
                return _AliasShipTo;
            }
            set
            {
                SetProperty(ref _AliasShipTo, value);
            }
        }
        public string AliasTercero
        {
            get
            {
                return _AliasTercero;
            }
            set
            {
                SetProperty(ref _AliasTercero, value);
            }
        }
        public string AliasBodega
        {
            get
            {
                return _AliasBodega;
            }
            set
            {
                SetProperty(ref _AliasBodega, value);
            }
        }
        public bool MostrarDatosAuxiliaresPedido
        {
            get
            {
                return _MostrarDatosAuxiliaresPedido;
            }
            set
            {
                SetProperty(ref _MostrarDatosAuxiliaresPedido, value);
            }
        }
        public bool MostrarConceptoTransaccion
        {
            get
            {
                return _MostrarConceptoTransaccion;
            }
            set
            {
                SetProperty(ref _MostrarConceptoTransaccion, value);
            }
        }
        public bool MostrarTercero
        {
            get
            {
                return _MostrarTercero;
            }
            set
            {
                SetProperty(ref _MostrarTercero, value);
            }
        }
        public bool MostrarVendedor
        {
            get
            {
                return _MostrarVendedor;
            }
            set
            {
                SetProperty(ref _MostrarVendedor, value);
            }
        }
        public bool MostrarMoneda
        {
            get
            {
                return _MostrarMoneda;
            }
            set
            {
                SetProperty(ref _MostrarMoneda, value);
            }
        }
        public bool MostrarParametrosInventario
        {
            get
            {
                return _MostrarParametrosInventario;
            }
            set
            {
                SetProperty(ref _MostrarParametrosInventario, value);
            }
        }
        public bool MostrarShipTo
        {
            get
            {
                return _MostrarShipTo;
            }
            set
            {
                SetProperty(ref _MostrarShipTo, value);
            }
        }
        public bool MostrarFechaVencimiento
        {
            get
            {
                return _MostrarFechaVencimiento;
            }
            set
            {
                SetProperty(ref _MostrarFechaVencimiento, value);
            }
        }
        public bool MostrarListaPrecios
        {
            get
            {
                return _MostrarListaPrecios;
            }
            set
            {
                SetProperty(ref _MostrarListaPrecios, value);
            }
        }
        public bool MostrarProyectoDelCliente
        {
            get
            {
                return _MostrarProyectoDelCliente;
            }
            set
            {
                SetProperty(ref _MostrarProyectoDelCliente, value);
            }
        }
        public bool CapturaInfoDex
        {
            get
            {
                return _CapturaInfoDex;
            }
            set
            {
                SetProperty(ref _CapturaInfoDex, value);
            }
        }
        public bool CapturaCP
        {
            get
            {
                return _CapturaCP;
            }
            set
            {
                SetProperty(ref _CapturaCP, value);
            }
        }
        public bool CapturaIncoterm
        {
            get
            {
                return _CapturaIncoterm;
            }
            set
            {
                SetProperty(ref _CapturaIncoterm, value);
            }
        }
        /// <summary>
        /// This is the same get and SetProperty pattern as the longer properties above, only
        /// written on single lines.
        /// </summary>
        public bool MostrarInfoCartera
        {
            get { return _MostrarInfoCartera; }
            set { SetProperty(ref _MostrarInfoCartera, value); }
        }


        /// <summary>
        /// Ignore keeps this reference out of the sqlite-net table mapping. A row read from SQLite
        /// therefore has it null until code assigns it, and it is virtual so a subclass can
        /// override it.
        /// </summary>
        [Ignore]
        public virtual Merlin_Modulos_BehaviorsCustomization Merlin_Modulos_BehaviorsCustomization
        {
            get { return _Merlin_Modulos_BehaviorsCustomization; }
            set { SetProperty(ref _Merlin_Modulos_BehaviorsCustomization, value); }
        }

        #endregion
    }


    /// <Summary>
    /// Configurara el layout de los totales al momento de realizar una consulta
    /// </Summary>
    public class Merlin_Modulos_BehaviorsTotales : BaseModel
	{

		#region Campos

        /// <summary>
        /// This class has the same shape as the header layout class: a decimal Id, an int
        /// IdCustomization, and then one flag per totals item.
        /// </summary>
        decimal _Id;
        int _IdCustomization;
        /// <summary>
        /// All ten totals flags default to false, so a new instance shows nothing until the flags
        /// are set or loaded.
        /// </summary>
        bool _MostrarSubtotal;
        bool _MostrarBaseAIU;
        bool _MostrarImpuestos;
        bool _MostrarRetenciones;
        bool _MostrarDescuentos;
        bool _MostrarDeducciones;
        bool _MostrarCosto;
        bool _MostrarCantidad;
        bool _MostrarGranTotal;
        bool _MostrarFletes;

        /// <summary>
        /// The backing field for the owning customization. It is never persisted, because its
        /// property carries Ignore.
        /// </summary>
        Merlin_Modulos_BehaviorsCustomization _Merlin_Modulos_BehaviorsCustomization;

        #endregion

        #region Propiedades


        public decimal Id
        {
            get
            {
                return _Id;
            }
            set
            {
                SetProperty(ref _Id, value);
            }
        }
        /// <summary>
        /// IdCustomization is stored on its own and is not derived from the
        /// Merlin_Modulos_BehaviorsCustomization reference. Keep the two consistent by hand.
        /// </summary>
        public int IdCustomization
        {
            get
            {
                return _IdCustomization;
            }
            set
            {
                SetProperty(ref _IdCustomization, value);
            }
        }
        public bool MostrarSubtotal
        {
            get
            {
                return _MostrarSubtotal;
            }
            set
            {
                SetProperty(ref _MostrarSubtotal, value);
            }
        }
        public bool MostrarBaseAIU
        {
            get
            {
                return _MostrarBaseAIU;
            }
            set
            {
                SetProperty(ref _MostrarBaseAIU, value);
            }
        }
        public bool MostrarImpuestos
        {
            get
            {
                return _MostrarImpuestos;
            }
            set
            {
                SetProperty(ref _MostrarImpuestos, value);
            }
        }
        public bool MostrarRetenciones
        {
            get
            {
                return _MostrarRetenciones;
            }
            set
            {
                SetProperty(ref _MostrarRetenciones, value);
            }
        }
        public bool MostrarDescuentos
        {
            get
            {
                return _MostrarDescuentos;
            }
            set
            {
                SetProperty(ref _MostrarDescuentos, value);
            }
        }
        public bool MostrarDeducciones
        {
            get
            {
                return _MostrarDeducciones;
            }
            set
            {
                SetProperty(ref _MostrarDeducciones, value);
            }
        }
        public bool MostrarCosto
        {
            get
            {
                return _MostrarCosto;
            }
            set
            {
                SetProperty(ref _MostrarCosto, value);
            }
        }
        public bool MostrarCantidad
        {
            get
            {
                return _MostrarCantidad;
            }
            set
            {
                SetProperty(ref _MostrarCantidad, value);
            }
        }
        public bool MostrarGranTotal
        {
            get
            {
                return _MostrarGranTotal;
            }
            set
            {
                SetProperty(ref _MostrarGranTotal, value);
            }
        }
        public bool MostrarFletes
        {
            get
            {
                return _MostrarFletes;
            }
            set
            {
                SetProperty(ref _MostrarFletes, value);
            }
        }


        /// <summary>
        /// This reference is excluded from the SQLite mapping, so it is null after a plain load and
        /// must be assigned by the caller.
        /// </summary>
        [Ignore]
        public virtual Merlin_Modulos_BehaviorsCustomization Merlin_Modulos_BehaviorsCustomization
        {
            get { return _Merlin_Modulos_BehaviorsCustomization; }
            set { SetProperty(ref _Merlin_Modulos_BehaviorsCustomization, value); }
        }

        #endregion
    }


    /// <summary>
    /// Factor numérico que determina si un módulo "suma" o "resta" dependiendo de su naturaleza.
    /// </summary>
    public class Merlin_Modulos_Naturaleza : BaseModel
	{

		#region Campos

        /// <summary>
        /// IntIdModulo and StrIdCr_Db together describe which row this is. The class does not
        /// enforce that the pair is unique.
        /// </summary>
        int _IntIdModulo;
        /// <summary>
        /// StrIdCr_Db is a free string with no validation here, and it is null on a new instance.
        /// </summary>
        string _StrIdCr_Db;
        /// <summary>
        /// IntFactor, IntFactorRete and IntFactorImp are separate ints, so each can hold its own
        /// value for the same module. Each reads 0 until it is set, which is neither a positive nor
        /// a negative sign.
        /// </summary>
        int _IntFactor;
        int _IntFactorRete;
        int _IntFactorImp;

        /// <summary>
        /// The backing field for the owning module. Its property is ignored by the SQLite mapping.
        /// </summary>
        Merlin_Modulos _Merlin_Modulos;

        #endregion

        #region Propiedades
        /// <summary>
        /// IntIdModulo is not synchronized with the Merlin_Modulos reference. Setting either one
        /// leaves the other unchanged.
        /// </summary>
        public int IntIdModulo
        {
            get
            {
                return _IntIdModulo;
            }
            set
            {
                SetProperty(ref _IntIdModulo, value);
            }
        }
        public string StrIdCr_Db
        {
            get
            {
                return _StrIdCr_Db;
            }
            set
            {
                SetProperty(ref _StrIdCr_Db, value);
            }
        }
        public int IntFactor
        {
            get
            {
                return _IntFactor;
            }
            set
            {
                SetProperty(ref _IntFactor, value);
            }
        }
        public int IntFactorRete
        {
            get
            {
                return _IntFactorRete;
            }
            set
            {
                SetProperty(ref _IntFactorRete, value);
            }
        }
        public int IntFactorImp
        {
            get
            {
                return _IntFactorImp;
            }
            set
            {
                SetProperty(ref _IntFactorImp, value);
            }
        }

        /// <summary>
        /// This reference is excluded from storage and stays null until code assigns the module
        /// object.
        /// </summary>
        [Ignore]
        public virtual Merlin_Modulos Merlin_Modulos
        {
            get { return _Merlin_Modulos; }
            set { SetProperty(ref _Merlin_Modulos, value); }
        }
        #endregion
    }


    /// <summary>
    /// Holds only a StrIdCr_Db string and an IntNaturaleza int, with no module id and no navigation
    /// property. Each row therefore maps one StrIdCr_Db value to one int, independent of any
    /// module.
    /// </summary>
    public class Merlin_Modulos_Naturaleza_CajaBancos : BaseModel
	{

		#region Campos

        string _StrIdCr_Db;
        /// <summary>
        /// IntNaturaleza defaults to 0 and accepts any int. The class places no limit on its range.
        /// </summary>
        int _IntNaturaleza;

        #endregion

        #region Propiedades
        public string StrIdCr_Db
        {
            get
            {
                return _StrIdCr_Db;
            }
            set
            {
                SetProperty(ref _StrIdCr_Db, value);
            }
        }
        public int IntNaturaleza
        {
            get
            {
                return _IntNaturaleza;
            }
            set
            {
                SetProperty(ref _IntNaturaleza, value);
            }
        }


        #endregion

    }

    /// <summary>
    /// Parametrización de impresion por módulo
    /// </summary>
    public class Merlin_Modulos_PrintingSettings : BaseModel
	{

		#region Campos

        /// <summary>
        /// IntIdModulo ties these print settings to a module by value only. It is not kept in step
        /// with the Merlin_Modulos reference below.
        /// </summary>
        int _IntIdModulo;
        /// <summary>
        /// The procedure, parameter and cursor names are stored as plain strings. Nothing here
        /// checks that they name real objects, so a wrong value surfaces only where they are used.
        /// </summary>
        string _StrNombreSP;
        string _StrnombreParmConsulta;
        /// <summary>
        /// This field is a short despite its Int prefix, so it holds only -32768 to 32767. Widening
        /// it changes the property type seen by every caller.
        /// </summary>
        short _IntValorParametroConsulta;
        string _StrNombreParametroDocumento;
        string _StrNombreCursorBase;
        string _StrNombreCursorActivo;
        string _StrNombreCampoMoneda;
        /// <summary>
        /// IntEstiloImpresion is also a short, limited to -32768 to 32767, and it reads 0 until
        /// set.
        /// </summary>
        short _IntEstiloImpresion;
        /// <summary>
        /// StrAditionalCommands is stored verbatim as free text. This class neither parses nor
        /// checks it.
        /// </summary>
        string _StrAditionalCommands;
        /// <summary>
        /// The flag reads false on a new instance until it is set or loaded.
        /// </summary>
        bool _BitLoad_XML_Citas;

        /// <summary>
        /// The backing field for the owning module. It is not persisted, because its property
        /// carries Ignore.
        /// </summary>
        Merlin_Modulos _Merlin_Modulos;

        #endregion

        #region Propiedades
        public int IntIdModulo
        {
            get
            {
                return _IntIdModulo;
            }
            set
            {
                SetProperty(ref _IntIdModulo, value);
            }
        }
        public string StrNombreSP
        {
            get
            {
                return _StrNombreSP;
            }
            set
            {
                SetProperty(ref _StrNombreSP, value);
            }
        }
        public string StrnombreParmConsulta
        {
            get
            {
                return _StrnombreParmConsulta;
            }
            set
            {
                SetProperty(ref _StrnombreParmConsulta, value);
            }
        }
        /// <summary>
        /// The property type matches its short field, so assigning an int requires an explicit cast
        /// at the call site.
        /// </summary>
        public short IntValorParametroConsulta
        {
            get
            {
                return _IntValorParametroConsulta;
            }
            set
            {
                SetProperty(ref _IntValorParametroConsulta, value);
            }
        }
        public string StrNombreParametroDocumento
        {
            get
            {
                return _StrNombreParametroDocumento;
            }
            set
            {
                SetProperty(ref _StrNombreParametroDocumento, value);
            }
        }
        public string StrNombreCursorBase
        {
            get
            {
                return _StrNombreCursorBase;
            }
            set
            {
                SetProperty(ref _StrNombreCursorBase, value);
            }
        }
        public string StrNombreCursorActivo
        {
            get
            {
                return _StrNombreCursorActivo;
            }
            set
            {
                SetProperty(ref _StrNombreCursorActivo, value);
            }
        }
        public string StrNombreCampoMoneda
        {
            get
            {
                return _StrNombreCampoMoneda;
            }
            set
            {
                SetProperty(ref _StrNombreCampoMoneda, value);
            }
        }
        public short IntEstiloImpresion
        {
            get
            {
                return _IntEstiloImpresion;
            }
            set
            {
                SetProperty(ref _IntEstiloImpresion, value);
            }
        }
        public string StrAditionalCommands
        {
            get
            {
                return _StrAditionalCommands;
            }
            set
            {
                SetProperty(ref _StrAditionalCommands, value);
            }
        }
        public bool BitLoad_XML_Citas
        {
            get
            {
                return _BitLoad_XML_Citas;
            }
            set
            {
                SetProperty(ref _BitLoad_XML_Citas, value);
            }
        }

        /// <summary>
        /// This reference is left out of the SQLite mapping, so it is null after loading until
        /// assigned.
        /// </summary>
        [Ignore]
        public virtual Merlin_Modulos Merlin_Modulos
        {
            get { return _Merlin_Modulos; }
            set { SetProperty(ref _Merlin_Modulos, value); }
        }
        #endregion

    }

    /// <summary>
    /// Asocia procedimientos a cada modulo para el manejo de validaciones sobre la impresión de documentos.
    /// </summary>
    public class Merlin_Modulos_PrintingSettings_OtrosReportes : BaseModel
	{

		#region Campos

        /// <summary>
        /// Id procedimiento adicional.
        /// </summary>
        int _IntIdProcesoAdicional;
        /// <summary>
        /// This name is a separate string from _StrProcedimiento, so the stored name and the
        /// procedure to run can differ. The class holds no module id or Merlin_Modulos reference.
        /// </summary>
        string _StrNombreProcedimiento;
        /// <summary>
        /// Procedimiento almacenado que se va a ejecutar.
        /// </summary>
        string _StrProcedimiento;
        /// <summary>
        /// tipo de procedimiento de carga de datos, asociados con la pestaña "Otros reportes" del modulo de documentos.
        /// PREF: Preview
        /// CR: Control Reporte
        /// PRE: Antes de la Impresión
        /// POS: Despues de la impresión
        /// Valor por defecto (null): Cuando el procedimienoa se va a ejecutar en cualquier momento (dueño total)
        /// </summary>
        string _StrTipo;
        /// <summary>
        /// Nombre campo por el cual se va a mostrar y ocuar los reportes asociados con esta configuración.
        /// </summary>
        string _StrCampoMostrarFiltro;

        #endregion

        #region Propiedades
        /// <summary>
        /// IntIdProcesoAdicional is a plain int. It reads 0 on a new instance until it is set.
        /// </summary>
        public int IntIdProcesoAdicional
        {
            get
            {
                return _IntIdProcesoAdicional;
            }
            set
            {
                SetProperty(ref _IntIdProcesoAdicional, value);
            }
        }
        public string StrNombreProcedimiento
        {
            get
            {
                return _StrNombreProcedimiento;
            }
            set
            {
                SetProperty(ref _StrNombreProcedimiento, value);
            }
        }
        public string StrProcedimiento
        {
            get
            {
                return _StrProcedimiento;
            }
            set
            {
                SetProperty(ref _StrProcedimiento, value);
            }
        }
        /// <summary>
        /// The setter accepts any text, not only the codes listed on _StrTipo. Null is a meaningful
        /// value per that list, so code reading StrTipo must not treat null as an error.
        /// </summary>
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
        /// <summary>
        /// StrCampoMostrarFiltro holds a field name as text. Nothing here checks that the name
        /// exists.
        /// </summary>
        public string StrCampoMostrarFiltro
        {
            get
            {
                return _StrCampoMostrarFiltro;
            }
            set
            {
                SetProperty(ref _StrCampoMostrarFiltro, value);
            }
        }

        #endregion

    }

    /// <summary>
    /// Determina los tipos de registros que se deben mostrar en el reporte impreso.
    /// </summary>
    public class Merlin_Modulos_TiposregistrosReales : BaseModel
	{

		#region Campos

        /// <summary>
        /// IntIdModulo and IntTiporegistro together identify the record type of a module. The class
        /// does not check the pair for duplicates.
        /// </summary>
        int _IntIdModulo;
        int _IntTiporegistro;
        /// <summary>
        /// The flag reads false by default, so a new instance marks the record type as not shown in
        /// the printed report until it is set.
        /// </summary>
        bool _BitMostrarEnReporteImpreso;

        /// <summary>
        /// The backing field for the owning module. It is excluded from storage through its
        /// property's attribute.
        /// </summary>
        Merlin_Modulos _Merlin_Modulos;

        #endregion

        #region Propiedades
        public int IntIdModulo
        {
            get
            {
                return _IntIdModulo;
            }
            set
            {
                SetProperty(ref _IntIdModulo, value);
            }
        }
        public int IntTiporegistro
        {
            get
            {
                return _IntTiporegistro;
            }
            set
            {
                SetProperty(ref _IntTiporegistro, value);
            }
        }
        public bool BitMostrarEnReporteImpreso
        {
            get
            {
                return _BitMostrarEnReporteImpreso;
            }
            set
            {
                SetProperty(ref _BitMostrarEnReporteImpreso, value);
            }
        }

        /// <summary>
        /// This reference is ignored by the SQLite mapping and is not derived from IntIdModulo.
        /// Code must assign it to navigate to the module.
        /// </summary>
        [Ignore]
        public virtual Merlin_Modulos Merlin_Modulos
        {
            get { return _Merlin_Modulos; }
            set { SetProperty(ref _Merlin_Modulos, value); }
        }
        #endregion
    }

    /// <summary>
    /// Besides its own columns, this class serves the search contract through Key and DisplayField
    /// and the tagging contract through the Tag and Etiqueta members. All of these read the same
    /// IntIdMoneda and StrNombreMoneda values.
    /// </summary>
    public class Merlin_Monedas : BaseModel, IEtiquetable, ISearchable
	{
	    // ISearchable: the key and text of the search (KeyField and SearchField of 041's BusquedaMonedas).
	    public object Key { get => IntIdMoneda; set { } }
	    /// <summary>
	    /// Key and DisplayField read through to IntIdMoneda and StrNombreMoneda. Their setters are
	    /// empty, so assignments made through ISearchable are discarded, and Key returns the int
	    /// boxed as an object.
	    /// </summary>
	    public string DisplayField { get => StrNombreMoneda; set { } }


		#region Campos
		/// <summary>
		/// IntIdMoneda is the value behind Key, TagIdEntidad and the KeyName literal. Changing its
		/// meaning affects search and tagging alike.
		/// </summary>
		int _IntIdMoneda;
        string _StrNombreMoneda;
        string _StrSimbolo;
        string _StrAbreviatura;
        bool _BitPermitirTransacciones;
        /// <summary>
        /// The two adjustment concept ids are nullable decimals, so null means no concept is set.
        /// Each must be checked for a value before use.
        /// </summary>
        decimal? _NumIdConceptoAjusteCambio_AFavor;
        string _StrUsuariocrea;
        /// <summary>
        /// DatFechaCrea is not nullable, so an unset value reads DateTime.MinValue.
        /// DatFechaModifica, which is nullable, stays null until a modification is recorded.
        /// </summary>
        DateTime _DatFechaCrea;
        string _StrUsuarioModifica;
        DateTime? _DatFechaModifica;
        decimal? _NumIdConceptoAjusteCambio_AContra;
        /// <summary>
        /// IntPlazasDecimales is a short that reads 0 by default. The class does not limit it to
        /// any range of decimal places.
        /// </summary>
        short _IntPlazasDecimales;
        /// <summary>
        /// StrFuncionredondeo holds a function name as text and is not interpreted in this class.
        /// </summary>
        string _StrFuncionredondeo;
        string _StrIdIdioma;

        /// <summary>
        /// This is a single related billing concept, not a collection. The constructor does not
        /// create it, so it starts null.
        /// </summary>
        Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        /// <summary>
        /// These eight relation collections are the ones the constructor creates. Each starts empty
        /// rather than null.
        /// </summary>
        ObservableCollection<Merlin_Contratos> _Merlin_Contratos;
        ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc;
        /// <summary>
        /// The second billing-header collection and the second TRM collection mirror pairs of
        /// references on the other side. Nothing in this class says which reference each one
        /// matches.
        /// </summary>
        ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc1;
        ObservableCollection<Merlin_ParametrosEmpresa> _Merlin_ParametrosEmpresa;
        ObservableCollection<Merlin_ListasPrecios> _Merlin_ListasPrecios;
        ObservableCollection<Merlin_cajas> _Merlin_cajas;
        ObservableCollection<Merlin_Monedas_TRM> _Merlin_Monedas_TRM;
        ObservableCollection<Merlin_Monedas_TRM> _Merlin_Monedas_TRM1;
        #endregion

        #region Propiedades
        public int IntIdMoneda
        {
            get
            {
                return _IntIdMoneda;
            }
            set
            {
                SetProperty(ref _IntIdMoneda, value);
            }
        }
        public string StrNombreMoneda
        {
            get
            {
                return _StrNombreMoneda;
            }
            set
            {
                SetProperty(ref _StrNombreMoneda, value);
            }
        }
        public string StrSimbolo
        {
            get
            {
                return _StrSimbolo;
            }
            set
            {
                SetProperty(ref _StrSimbolo, value);
            }
        }
        public string StrAbreviatura
        {
            get
            {
                return _StrAbreviatura;
            }
            set
            {
                SetProperty(ref _StrAbreviatura, value);
            }
        }
        public bool BitPermitirTransacciones
        {
            get
            {
                return _BitPermitirTransacciones;
            }
            set
            {
                SetProperty(ref _BitPermitirTransacciones, value);
            }
        }
        public decimal? NumIdConceptoAjusteCambio_AFavor
        {
            get
            {
                return _NumIdConceptoAjusteCambio_AFavor;
            }
            set
            {
                SetProperty(ref _NumIdConceptoAjusteCambio_AFavor, value);
            }
        }
        public string StrUsuariocrea
        {
            get
            {
                return _StrUsuariocrea;
            }
            set
            {
                SetProperty(ref _StrUsuariocrea, value);
            }
        }
        public DateTime DatFechaCrea
        {
            get
            {
                return _DatFechaCrea;
            }
            set
            {
                SetProperty(ref _DatFechaCrea, value);
            }
        }
        public string StrUsuarioModifica
        {
            get
            {
                return _StrUsuarioModifica;
            }
            set
            {
                SetProperty(ref _StrUsuarioModifica, value);
            }
        }
        public DateTime? DatFechaModifica
        {
            get
            {
                return _DatFechaModifica;
            }
            set
            {
                SetProperty(ref _DatFechaModifica, value);
            }
        }
        public decimal? NumIdConceptoAjusteCambio_AContra
        {
            get
            {
                return _NumIdConceptoAjusteCambio_AContra;
            }
            set
            {
                SetProperty(ref _NumIdConceptoAjusteCambio_AContra, value);
            }
        }
        public short IntPlazasDecimales
        {
            get
            {
                return _IntPlazasDecimales;
            }
            set
            {
                SetProperty(ref _IntPlazasDecimales, value);
            }
        }
        public string StrFuncionredondeo
        {
            get
            {
                return _StrFuncionredondeo;
            }
            set
            {
                SetProperty(ref _StrFuncionredondeo, value);
            }
        }
        public string StrIdIdioma
        {
            get
            {
                return _StrIdIdioma;
            }
            set
            {
                SetProperty(ref _StrIdIdioma, value);
            }
        }

        /// <summary>
        /// Ignore keeps this reference out of the table mapping. It is null on a new or loaded
        /// instance until assigned.
        /// </summary>
        [Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get { return _Merlin_ConceptosFacturacion; }
            set { SetProperty(ref _Merlin_ConceptosFacturacion, value); }
        }

        /// <summary>
        /// Each collection property is excluded from storage. Replacing a collection through its
        /// setter swaps the whole instance rather than merging items into it.
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Contratos> Merlin_Contratos
        {
            get { return _Merlin_Contratos; }
            set { SetProperty(ref _Merlin_Contratos, value); }
        }

        [Ignore]
        public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get { return _Merlin_MovimientoDocumentosFacturacion_Enc; }
            set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); }
        }

        [Ignore]
        public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc1
        {
            get { return _Merlin_MovimientoDocumentosFacturacion_Enc1; }
            set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc1, value); }
        }

        [Ignore]
        public virtual ObservableCollection<Merlin_ParametrosEmpresa> Merlin_ParametrosEmpresa
        {
            get { return _Merlin_ParametrosEmpresa; }
            set { SetProperty(ref _Merlin_ParametrosEmpresa, value); }
        }

        [Ignore]
        public virtual ObservableCollection<Merlin_ListasPrecios> Merlin_ListasPrecios
        {
            get { return _Merlin_ListasPrecios; }
            set { SetProperty(ref _Merlin_ListasPrecios, value); }
        }

        [Ignore]
        public virtual ObservableCollection<Merlin_cajas> Merlin_cajas
        {
            get { return _Merlin_cajas; }
            set { SetProperty(ref _Merlin_cajas, value); }
        }

        /// <summary>
        /// Merlin_Monedas_TRM and Merlin_Monedas_TRM1 hold the same element type. Which TRM rows go
        /// in each is decided by the code that fills them, not by this class.
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Monedas_TRM> Merlin_Monedas_TRM
        {
            get { return _Merlin_Monedas_TRM; }
            set { SetProperty(ref _Merlin_Monedas_TRM, value); }
        }

        [Ignore]
        public virtual ObservableCollection<Merlin_Monedas_TRM> Merlin_Monedas_TRM1
        {
            get { return _Merlin_Monedas_TRM1; }
            set { SetProperty(ref _Merlin_Monedas_TRM1, value); }
        }
        #endregion

        /// <summary>
        /// The constructor assigns all eight relation collections through their setters, so they
        /// are never null on a new object. Merlin_ConceptosFacturacion, Etiquetas, Tags and
        /// FiltroGrupo are not set here and start null.
        /// </summary>
        public Merlin_Monedas()
        {
            this.Merlin_Contratos = new ObservableCollection<Merlin_Contratos>();
            this.Merlin_MovimientoDocumentosFacturacion_Enc = new ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
            this.Merlin_MovimientoDocumentosFacturacion_Enc1 = new ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
            this.Merlin_ParametrosEmpresa = new ObservableCollection<Merlin_ParametrosEmpresa>();
            this.Merlin_ListasPrecios = new ObservableCollection<Merlin_ListasPrecios>();
            this.Merlin_cajas = new ObservableCollection<Merlin_cajas>();
            this.Merlin_Monedas_TRM = new ObservableCollection<Merlin_Monedas_TRM>();
            this.Merlin_Monedas_TRM1 = new ObservableCollection<Merlin_Monedas_TRM>();
        }

        /// <summary>
        /// TagIdEntidad returns the same boxed IntIdMoneda as Key. It has no setter, so it always
        /// follows the current id.
        /// </summary>
        [Ignore]
        public object TagIdEntidad
        {
            get
            {
                return IntIdMoneda;
            }
        }

        /// <summary>
        /// FiltroGrupo has no initializer and is null until assigned. Any code that reads it must
        /// handle null.
        /// </summary>
        [Ignore]
        public List<EvvaRexTagsGroups> FiltroGrupo { get; set; }
        /// <summary>
        /// This string literal has to match the class name. Renaming the class without updating the
        /// literal makes the two disagree.
        /// </summary>
        [Ignore]
        public string ClassName
        {
            get
            {
                return "Merlin_Monedas";
            }
        }

        /// <summary>
        /// This string literal has to match the name of the id property. Renaming IntIdMoneda
        /// without updating it leaves KeyName pointing at a property that no longer exists.
        /// </summary>
        [Ignore]
        public string KeyName
        {
            get
            {
                return "IntIdMoneda";
            }
        }

        /// <summary>
        /// TagTipoEntidad casts the Merlin_Monedas member of TipoEntidadEtiquetable to int.
        /// Reordering or renumbering that enum changes the value returned here.
        /// </summary>
        [Ignore]
        public int TagTipoEntidad
        {
            get
            {
                return (int)TipoEntidadEtiquetable.Merlin_Monedas;
            }
        }

        /// <summary>
        /// DescripcionEntidad returns the same name as DisplayField and is null when
        /// StrNombreMoneda is unset.
        /// </summary>
        [Ignore]
        public string DescripcionEntidad
        {
            get
            {
                return StrNombreMoneda;
            }
        }

        /// <summary>
        /// The title is a fixed literal that does not depend on the instance.
        /// </summary>
        [Ignore]
        public string Titulo
        {
            get
            {
                return "Etiquetas monedas";
            }
        }

        /// <summary>
        /// LockQueryTags is a plain auto-property that defaults to false. Nothing in this class
        /// reads it.
        /// </summary>
        [Ignore]
        public bool LockQueryTags { get; set; }

        /// <summary>
        /// Tags has no initializer and stays null until assigned.
        /// </summary>
        [Ignore]
        public List<EvvaRex_Tags> Tags { get; set; }

        /// <summary>
        /// The backing field for Etiquetas. It is not created in the constructor, so it starts
        /// null.
        /// </summary>
        ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> _Etiquetas;
        [Ignore]
        public ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> Etiquetas
        {
            get { return _Etiquetas; }
            set { SetProperty(ref _Etiquetas, value); }
        }

        /// <summary>
        /// Each read of TagGrupos builds a new collection and a new EvvaRex_GrupoTag. Items
        /// added to or changed in the returned collection are lost on the next read, and two reads
        /// are never the same reference. Setting this member does not notify bound views, because
        /// it has no setter.
        /// </summary>
        [Ignore]
        public ObservableCollection<EvvaRex_GrupoTag> TagGrupos
        {
            // The group is built only from literals, so its content is the same for every instance
            // regardless of the currency's fields.
            get
            {
                return new ObservableCollection<EvvaRex_GrupoTag>()
                {
                    new EvvaRex_GrupoTag()
                    {
                        // IdGrupoTag comes from casting EvvaRexTagsGroups.FACE_MONEDAS, the same
                        // enum type that FiltroGrupo lists. Per the inline comments,
                        // CantidadEsperada 1 with Multiplicidad "=" asks for exactly one tag from
                        // this group.
                        IdGrupoTag=(int)EvvaRexTagsGroups.FACE_MONEDAS,//8
                        CanUserAddNew = false,//Solo si es posible agregar nuevos elementos a este grupo desde la UI
                        NombreGrupoTag = "FACE Monedas ISO 4217",
                        CantidadEsperada= 1,//Cantidad de tags que se esperan de este grupo
                        Multiplicidad = "="//= (igual), < (menor), > (mayor), >= (mayor o igual), <= (menor o igual)
                    }
                };
            }
        }

    }
    /// <summary>
    /// Each row stores one exchange value for a currency on a date against a base currency. It
    /// keeps two Merlin_Monedas references alongside the two currency ids.
    /// </summary>
    public class Merlin_Monedas_TRM : BaseModel
	{

		#region Campos
		
		/// <summary>
		/// IntIdMoneda and IntIdmonedaBase are independent ints. The class does not stop them from
		/// being equal, and neither one is tied to a particular navigation property below.
		/// </summary>
		int _IntIdMoneda;
        /// <summary>
        /// DatFechaTrm is a full DateTime, not a date-only value, so any time part it carries takes
        /// part in comparisons.
        /// </summary>
        DateTime _DatFechaTrm;
        int _IntIdmonedaBase;
        /// <summary>
        /// NumValorTrm is a decimal that reads 0 until set. The class does not reject zero or
        /// negative values.
        /// </summary>
        decimal _NumValorTrm;
        string _StrUsuarioCrea;
        /// <summary>
        /// DatFechaCrea reads DateTime.MinValue when unset. The nullable DatFechaModifica stays
        /// null until a change is recorded.
        /// </summary>
        DateTime _DatFechaCrea;
        string _StrUsuarioModifica;
        DateTime? _DatFechaModifica;

        /// <summary>
        /// These are the backing fields for the two currency references. Neither is persisted,
        /// because their properties carry Ignore.
        /// </summary>
        Merlin_Monedas _Merlin_Monedas;
        Merlin_Monedas _Merlin_Monedas1;

        #endregion

        #region Propiedades
        public int IntIdMoneda
        {
            get
            {
                return _IntIdMoneda;
            }
            set
            {
                SetProperty(ref _IntIdMoneda, value);
            }
        }
        public DateTime DatFechaTrm
        {
            get
            {
                return _DatFechaTrm;
            }
            set
            {
                SetProperty(ref _DatFechaTrm, value);
            }
        }
        public int IntIdmonedaBase
        {
            get
            {
                return _IntIdmonedaBase;
            }
            set
            {
                SetProperty(ref _IntIdmonedaBase, value);
            }
        }
        public decimal NumValorTrm
        {
            get
            {
                return _NumValorTrm;
            }
            set
            {
                SetProperty(ref _NumValorTrm, value);
            }
        }
        public string StrUsuarioCrea
        {
            get
            {
                return _StrUsuarioCrea;
            }
            set
            {
                SetProperty(ref _StrUsuarioCrea, value);
            }
        }
        public DateTime DatFechaCrea
        {
            get
            {
                return _DatFechaCrea;
            }
            set
            {
                SetProperty(ref _DatFechaCrea, value);
            }
        }
        public string StrUsuarioModifica
        {
            get
            {
                return _StrUsuarioModifica;
            }
            set
            {
                SetProperty(ref _StrUsuarioModifica, value);
            }
        }
        public DateTime? DatFechaModifica
        {
            get
            {
                return _DatFechaModifica;
            }
            set
            {
                SetProperty(ref _DatFechaModifica, value);
            }
        }

        /// <summary>
        /// This reference is not linked in code to IntIdMoneda or IntIdmonedaBase. Whoever fills it
        /// decides which currency it holds.
        /// </summary>
        [Ignore]
        public virtual Merlin_Monedas Merlin_Monedas
        {
            get { return _Merlin_Monedas; }
            set { SetProperty(ref _Merlin_Monedas, value); }
        }

        /// <summary>
        /// This is the second currency reference, also excluded from the SQLite mapping. It is null
        /// after a plain load until it is assigned.
        /// </summary>
        [Ignore]
        public virtual Merlin_Monedas Merlin_Monedas1
        {
            get { return _Merlin_Monedas1; }
            set { SetProperty(ref _Merlin_Monedas1, value); }
        }
        #endregion
    }
}
