/*
 * Holds one detail line as flat data: a concept id with its note and description, an amount with a
 * direction code, several alternative destination account strings, document and cross-document
 * ids, a third-party id and a retention flag. Each property returns its field and assigns through
 * BaseModel's SetProperty with the field passed by reference, so assignment behaves the same for
 * all members. Nothing in the class chooses among the destination accounts or interprets the two
 * int type codes; those choices fall to whatever reads the object.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    #region [Definicion modelo]
    public class EvvaRex_vw_Printing_Detalle : BaseModel
    {
        #region Campos
        private decimal _NumIdConcepto;
        private string _StrObservacionConcepto;
        /// <summary>
        /// The direction is held as a string beside the amount. Nothing here ties it to the sign of
        /// _NumValor, so applying it is up to the reader.
        /// </summary>
        private string _StrIdCr_Db;
        /// <summary>
        /// Nullable amount. Summing lines with + returns null once any line lacks a value, for
        /// example 20m + null is null.
        /// </summary>
        private decimal? _NumValor;
        private string _StrDocReferenciaCompras;
        private string _StrNitUsuario;
        private string _StrNombreUsuario;
        /// <summary>
        /// Six destination account strings follow here, plus a deferred account, each independent
        /// and each possibly null. There is no fallback from one to another, so a reader that wants
        /// the returns account when it is present and the plain one otherwise must write that rule
        /// itself.
        /// </summary>
        private string _StrCuentaDestino;
        private string _StrCuentaDestinoDevoluciones;
        private string _StrCuentaDestinoCompras;
        private string _StrCuentaDestinoComprasDevoluciones;
        private string _StrCuentaDestinoGastos;
        private string _StrCuentaDestinoInventario;
        private string _StrCuentaContableDiferido;
        /// <summary>
        /// int, not int?, so an unset code reads 0, which cannot be told apart from a real code 0.
        /// The same holds for _IntTipoRegistro.
        /// </summary>
        private int _IntTipoEspecialItem;
        private string _StrIdDocumento;
        /// <summary>
        /// The current and the original cross-document ids are kept side by side with no link
        /// between them, so updating one leaves the other as it was.
        /// </summary>
        private string _StrIdDocumentoCruce;
        private string _StrIdDocumentoCruceOriginal;
        private int _IntTipoRegistro;
        private string _StrDescripcionConceptoTransaccional;
        private string _StrCuentaContable;
        /// <summary>
        /// Nullable, unlike _NumIdConcepto, so a line may carry no third party.
        /// </summary>
        private decimal? _NumIdTercero;
        /// <summary>
        /// Three-state flag. Use == true or GetValueOrDefault() in conditions, since bool? does not
        /// convert to bool.
        /// </summary>
        private bool? _BitEsretencion;
        /// <summary>
        /// This pair is stored separately from StrDescripcionConceptoTransaccional and
        /// StrCuentaContable, and nothing here copies or compares values between the two pairs.
        /// </summary>
        private string _ConcTransDocCruceDescripcion;
        private string _ConcTransDocCruceCuenta;
        #endregion
        #region Propiedades
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { this.SetProperty(ref _NumIdConcepto, value); }
        }

        public string StrObservacionConcepto
        {
            get { return _StrObservacionConcepto; }
            set { this.SetProperty(ref _StrObservacionConcepto, value); }
        }

        public string StrIdCr_Db
        {
            get { return _StrIdCr_Db; }
            set { this.SetProperty(ref _StrIdCr_Db, value); }
        }

        public decimal? NumValor
        {
            get { return _NumValor; }
            set { this.SetProperty(ref _NumValor, value); }
        }

        public string StrDocReferenciaCompras
        {
            get { return _StrDocReferenciaCompras; }
            set { this.SetProperty(ref _StrDocReferenciaCompras, value); }
        }

        public string StrNitUsuario
        {
            get { return _StrNitUsuario; }
            set { this.SetProperty(ref _StrNitUsuario, value); }
        }

        public string StrNombreUsuario
        {
            get { return _StrNombreUsuario; }
            set { this.SetProperty(ref _StrNombreUsuario, value); }
        }

        public string StrCuentaDestino
        {
            get { return _StrCuentaDestino; }
            set { this.SetProperty(ref _StrCuentaDestino, value); }
        }

        public string StrCuentaDestinoDevoluciones
        {
            get { return _StrCuentaDestinoDevoluciones; }
            set { this.SetProperty(ref _StrCuentaDestinoDevoluciones, value); }
        }

        public string StrCuentaDestinoCompras
        {
            get { return _StrCuentaDestinoCompras; }
            set { this.SetProperty(ref _StrCuentaDestinoCompras, value); }
        }

        public string StrCuentaDestinoComprasDevoluciones
        {
            get { return _StrCuentaDestinoComprasDevoluciones; }
            set { this.SetProperty(ref _StrCuentaDestinoComprasDevoluciones, value); }
        }

        public string StrCuentaDestinoGastos
        {
            get { return _StrCuentaDestinoGastos; }
            set { this.SetProperty(ref _StrCuentaDestinoGastos, value); }
        }

        public string StrCuentaDestinoInventario
        {
            get { return _StrCuentaDestinoInventario; }
            set { this.SetProperty(ref _StrCuentaDestinoInventario, value); }
        }

        public string StrCuentaContableDiferido
        {
            get { return _StrCuentaContableDiferido; }
            set { this.SetProperty(ref _StrCuentaContableDiferido, value); }
        }

        public int IntTipoEspecialItem
        {
            get { return _IntTipoEspecialItem; }
            set { this.SetProperty(ref _IntTipoEspecialItem, value); }
        }

        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { this.SetProperty(ref _StrIdDocumento, value); }
        }

        public string StrIdDocumentoCruce
        {
            get { return _StrIdDocumentoCruce; }
            set { this.SetProperty(ref _StrIdDocumentoCruce, value); }
        }

        public string StrIdDocumentoCruceOriginal
        {
            get { return _StrIdDocumentoCruceOriginal; }
            set { this.SetProperty(ref _StrIdDocumentoCruceOriginal, value); }
        }

        public int IntTipoRegistro
        {
            get { return _IntTipoRegistro; }
            set { this.SetProperty(ref _IntTipoRegistro, value); }
        }

        public string StrDescripcionConceptoTransaccional
        {
            get { return _StrDescripcionConceptoTransaccional; }
            set { this.SetProperty(ref _StrDescripcionConceptoTransaccional, value); }
        }

        public string StrCuentaContable
        {
            get { return _StrCuentaContable; }
            set { this.SetProperty(ref _StrCuentaContable, value); }
        }

        public decimal? NumIdTercero
        {
            get { return _NumIdTercero; }
            set { this.SetProperty(ref _NumIdTercero, value); }
        }

        public bool? BitEsretencion
        {
            get { return _BitEsretencion; }
            set { this.SetProperty(ref _BitEsretencion, value); }
        }

        public string ConcTransDocCruceDescripcion
        {
            get { return _ConcTransDocCruceDescripcion; }
            set { this.SetProperty(ref _ConcTransDocCruceDescripcion, value); }
        }

        public string ConcTransDocCruceCuenta
        {
            get { return _ConcTransDocCruceCuenta; }
            set { this.SetProperty(ref _ConcTransDocCruceCuenta, value); }
        }
        #endregion
    }
    #endregion
}
