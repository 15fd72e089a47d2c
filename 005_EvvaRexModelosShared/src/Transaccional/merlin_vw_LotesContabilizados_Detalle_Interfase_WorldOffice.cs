/*
 * Holds one batch detail line as flat columns. The fields run from the document's identifying
 * values, through a classification and fifteen custom slots, to account, debit, credit, due date,
 * cheque and payment values. Nearly every value is a string, so numbers and dates reach this class
 * already formatted and leave it unchanged. Each setter passes its backing field, the value and
 * its own name to the inherited SetProperty, and no member reads another.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Deriving from BaseModel supplies the SetProperty that each of the 44 setters below calls.
    /// </summary>
    public class merlin_vw_LotesContabilizados_Detalle_Interfase_WorldOffice : BaseModel
    {
        #region Atributos
        /// <summary>
        /// The batch id is the one non-nullable decimal, so it reads 0m until assigned. The
        /// scenario id beside it is nullable and reads null instead.
        /// </summary>
        private decimal _NumIdLote;
        private Nullable<decimal> _NumIdEscenarioInterfaseContable;
        private string _StrRazonSocial;
        private string _StrPrefijoDocumento;
        /// <summary>
        /// StrPrefijoDocumento and Prefijo are two separate fields; nothing here keeps them equal
        /// or builds one from the other.
        /// </summary>
        private string _Prefijo;
        /// <summary>
        /// The document number is text, unlike the decimal NumeroDocumento in the other line
        /// classes. Leading zeros therefore stay as assigned, and values sort as text, so "10"
        /// comes before "9".
        /// </summary>
        private string _NumDocumentonumero;
        /// <summary>
        /// The document date is text, so its format is whatever was assigned; nothing parses or
        /// validates it here, and DatFechaVencimiento below follows the same rule.
        /// </summary>
        private string _StrFechaDocumento;
        private string _StrNit;
        private string _StrIdDocContableCruce;
        private string _Terceros_1_Identificacion;
        private string _StrNombreDocumento;
        /// <summary>
        /// The two Verificado values are ints rather than bools, so they can hold any integer and
        /// start at 0 on a new instance.
        /// </summary>
        private int _CuentasContablesAsientos_Verificado;
        private string _FormaDePago;
        /// <summary>
        /// This identifier contains an accented letter, which C# allows. nameof passes it to
        /// SetProperty with the accent intact, so any code that matches the property name by string
        /// must use the same spelling.
        /// </summary>
        private string _CCA_Clasificaciones_Clasificación;
        /// <summary>
        /// Personalizado1 through Personalizado15 are fifteen independent strings with no shared
        /// logic. A new slot needs its own field here and its own property below in the same
        /// pattern.
        /// </summary>
        private string _Personalizado1;
        private string _Personalizado2;
        private string _Personalizado3;
        private string _Personalizado4;
        private string _Personalizado5;
        private string _Personalizado6;
        private string _Personalizado7;
        private string _Personalizado8;
        private string _Personalizado9;
        private string _Personalizado10;
        private string _Personalizado11;
        private string _Personalizado12;
        private string _Personalizado13;
        private string _Personalizado14;
        private string _Personalizado15;
        private string _StrCuenta;
        /// <summary>
        /// Debito and Credito are strings here, not decimals as in the SysCafe line class, so a
        /// value such as "1500.00" stays text and no arithmetic or balancing happens in this class.
        /// </summary>
        private string _Debito;
        private string _Credito;
        /// <summary>
        /// The second identification field is separate from Terceros_1_Identificacion, and nothing
        /// here copies or compares one to the other.
        /// </summary>
        private string _Terceros_2_Identificacion;
        private string _DatFechaVencimiento;
        private string _StrDetalle;
        private int _CuentasContables_Asientos_Detalles_Verificado;
        private string _Banco_Cheque;
        private string _AbonaCheque;
        /// <summary>
        /// Porcentaje_Rentecion is held as text, so no numeric range is enforced when it is
        /// assigned.
        /// </summary>
        private string _Porcentaje_Rentecion;
        private string _CCD_Clasificaciones_1_Clasificación;
        private string _DocumentoDePago;
        /// <summary>
        /// Anulado is a nullable decimal here, while the SysCafe and administrative movement
        /// classes keep Anulado as a string, so moving that value between these classes needs a
        /// conversion.
        /// </summary>
        private Nullable<decimal> _Anulado;
        /// <summary>
        /// StrIdDocumento and StrIdDocumentoFinal are separate strings; neither is derived from the
        /// other here.
        /// </summary>
        private string _StrIdDocumento;
        private string _StrIdDocumentoFinal;
        #endregion

        #region Propiedades
        /// <summary>
        /// Every property below has the same shape: the getter returns the backing field, and the
        /// setter forwards the field by reference with the new value and nameof the property, so
        /// renaming a property keeps the passed name in step.
        /// </summary>
        public decimal NumIdLote { get { return this._NumIdLote; } set { SetProperty(ref this._NumIdLote, value, nameof(NumIdLote)); } }
        public Nullable<decimal> NumIdEscenarioInterfaseContable { get { return this._NumIdEscenarioInterfaseContable; } set { SetProperty(ref this._NumIdEscenarioInterfaseContable, value, nameof(NumIdEscenarioInterfaseContable)); } }
        public string StrRazonSocial { get { return this._StrRazonSocial; } set { SetProperty(ref this._StrRazonSocial, value, nameof(StrRazonSocial)); } }
        public string StrPrefijoDocumento { get { return this._StrPrefijoDocumento; } set { SetProperty(ref this._StrPrefijoDocumento, value, nameof(StrPrefijoDocumento)); } }
        public string Prefijo { get { return this._Prefijo; } set { SetProperty(ref this._Prefijo, value, nameof(Prefijo)); } }
        public string NumDocumentonumero { get { return this._NumDocumentonumero; } set { SetProperty(ref this._NumDocumentonumero, value, nameof(NumDocumentonumero)); } }
        public string StrFechaDocumento { get { return this._StrFechaDocumento; } set { SetProperty(ref this._StrFechaDocumento, value, nameof(StrFechaDocumento)); } }
        public string StrNit { get { return this._StrNit; } set { SetProperty(ref this._StrNit, value, nameof(StrNit)); } }
        public string StrIdDocContableCruce { get { return this._StrIdDocContableCruce; } set { SetProperty(ref this._StrIdDocContableCruce, value, nameof(StrIdDocContableCruce)); } }
        public string Terceros_1_Identificacion { get { return this._Terceros_1_Identificacion; } set { SetProperty(ref this._Terceros_1_Identificacion, value, nameof(Terceros_1_Identificacion)); } }
        public string StrNombreDocumento { get { return this._StrNombreDocumento; } set { SetProperty(ref this._StrNombreDocumento, value, nameof(StrNombreDocumento)); } }
        public int CuentasContablesAsientos_Verificado { get { return this._CuentasContablesAsientos_Verificado; } set { SetProperty(ref this._CuentasContablesAsientos_Verificado, value, nameof(CuentasContablesAsientos_Verificado)); } }
        public string FormaDePago { get { return this._FormaDePago; } set { SetProperty(ref this._FormaDePago, value, nameof(FormaDePago)); } }
        public string CCA_Clasificaciones_Clasificación { get { return this._CCA_Clasificaciones_Clasificación; } set { SetProperty(ref this._CCA_Clasificaciones_Clasificación, value, nameof(CCA_Clasificaciones_Clasificación)); } }
        public string Personalizado1 { get { return this._Personalizado1; } set { SetProperty(ref this._Personalizado1, value, nameof(Personalizado1)); } }
        public string Personalizado2 { get { return this._Personalizado2; } set { SetProperty(ref this._Personalizado2, value, nameof(Personalizado2)); } }
        public string Personalizado3 { get { return this._Personalizado3; } set { SetProperty(ref this._Personalizado3, value, nameof(Personalizado3)); } }
        public string Personalizado4 { get { return this._Personalizado4; } set { SetProperty(ref this._Personalizado4, value, nameof(Personalizado4)); } }
        public string Personalizado5 { get { return this._Personalizado5; } set { SetProperty(ref this._Personalizado5, value, nameof(Personalizado5)); } }
        public string Personalizado6 { get { return this._Personalizado6; } set { SetProperty(ref this._Personalizado6, value, nameof(Personalizado6)); } }
        public string Personalizado7 { get { return this._Personalizado7; } set { SetProperty(ref this._Personalizado7, value, nameof(Personalizado7)); } }
        public string Personalizado8 { get { return this._Personalizado8; } set { SetProperty(ref this._Personalizado8, value, nameof(Personalizado8)); } }
        public string Personalizado9 { get { return this._Personalizado9; } set { SetProperty(ref this._Personalizado9, value, nameof(Personalizado9)); } }
        public string Personalizado10 { get { return this._Personalizado10; } set { SetProperty(ref this._Personalizado10, value, nameof(Personalizado10)); } }
        public string Personalizado11 { get { return this._Personalizado11; } set { SetProperty(ref this._Personalizado11, value, nameof(Personalizado11)); } }
        public string Personalizado12 { get { return this._Personalizado12; } set { SetProperty(ref this._Personalizado12, value, nameof(Personalizado12)); } }
        public string Personalizado13 { get { return this._Personalizado13; } set { SetProperty(ref this._Personalizado13, value, nameof(Personalizado13)); } }
        public string Personalizado14 { get { return this._Personalizado14; } set { SetProperty(ref this._Personalizado14, value, nameof(Personalizado14)); } }
        public string Personalizado15 { get { return this._Personalizado15; } set { SetProperty(ref this._Personalizado15, value, nameof(Personalizado15)); } }
        public string StrCuenta { get { return this._StrCuenta; } set { SetProperty(ref this._StrCuenta, value, nameof(StrCuenta)); } }
        /// <summary>
        /// These setters accept any string, so an empty or null debit or credit reaches SetProperty
        /// unchanged; no check here rejects it.
        /// </summary>
        public string Debito { get { return this._Debito; } set { SetProperty(ref this._Debito, value, nameof(Debito)); } }
        public string Credito { get { return this._Credito; } set { SetProperty(ref this._Credito, value, nameof(Credito)); } }
        public string Terceros_2_Identificacion { get { return this._Terceros_2_Identificacion; } set { SetProperty(ref this._Terceros_2_Identificacion, value, nameof(Terceros_2_Identificacion)); } }
        public string DatFechaVencimiento { get { return this._DatFechaVencimiento; } set { SetProperty(ref this._DatFechaVencimiento, value, nameof(DatFechaVencimiento)); } }
        public string StrDetalle { get { return this._StrDetalle; } set { SetProperty(ref this._StrDetalle, value, nameof(StrDetalle)); } }
        public int CuentasContables_Asientos_Detalles_Verificado { get { return this._CuentasContables_Asientos_Detalles_Verificado; } set { SetProperty(ref this._CuentasContables_Asientos_Detalles_Verificado, value, nameof(CuentasContables_Asientos_Detalles_Verificado)); } }
        public string Banco_Cheque { get { return this._Banco_Cheque; } set { SetProperty(ref this._Banco_Cheque, value, nameof(Banco_Cheque)); } }
        public string AbonaCheque { get { return this._AbonaCheque; } set { SetProperty(ref this._AbonaCheque, value, nameof(AbonaCheque)); } }
        public string Porcentaje_Rentecion { get { return this._Porcentaje_Rentecion; } set { SetProperty(ref this._Porcentaje_Rentecion, value, nameof(Porcentaje_Rentecion)); } }
        public string CCD_Clasificaciones_1_Clasificación { get { return this._CCD_Clasificaciones_1_Clasificación; } set { SetProperty(ref this._CCD_Clasificaciones_1_Clasificación, value, nameof(CCD_Clasificaciones_1_Clasificación)); } }
        public string DocumentoDePago { get { return this._DocumentoDePago; } set { SetProperty(ref this._DocumentoDePago, value, nameof(DocumentoDePago)); } }
        /// <summary>
        /// Because the type is nullable, null and 0m remain different values for this property.
        /// </summary>
        public Nullable<decimal> Anulado { get { return this._Anulado; } set { SetProperty(ref this._Anulado, value, nameof(Anulado)); } }
        public string StrIdDocumento { get { return this._StrIdDocumento; } set { SetProperty(ref this._StrIdDocumento, value, nameof(StrIdDocumento)); } }
        /// <summary>
        /// The property list mirrors the field list one to one, so a new column needs both a
        /// private field in Atributos and a property here.
        /// </summary>
        public string StrIdDocumentoFinal { get { return this._StrIdDocumentoFinal; } set { SetProperty(ref this._StrIdDocumentoFinal, value, nameof(StrIdDocumentoFinal)); } }
        #endregion
    }
}
