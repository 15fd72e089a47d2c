/*
 * Holds one billing document header as a change-notifying model. Members without [Ignore] map to
 * table columns through the SQLite attributes, and [Ignore] members live in memory only. A group
 * of in-memory flags is taken from loaded related records: the module, the contract, the
 * transactional concept and the transaction currency. On each read their getters copy the related
 * value into the backing field, and they fall back to the last stored value when that record is
 * not loaded. The header also serves search, tagging and diagnostics, and it forwards data-writer
 * calls to its bound Context, which must itself implement IDataWriter.
 */
using EvvaRex.Common.Interfaces;
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Agents;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Related data comes in two kinds. Single related records start null and are filled only by
    /// whoever assigns them. Collections of dependent rows are created empty by the constructor. Of
    /// the interfaces, search is answered by Key and DisplayField, tagging by the IEtiquetable
    /// region, diagnostics by Diagnostics, and data writing by GetDataAsync plus the explicit
    /// UpdateAsync.
    /// </summary>
    public class Merlin_MovimientoDocumentosFacturacion_Enc : BaseModel, IEvvaRex_vw_Documento_AddItemArgs, IEvvaRex_vw_Documento_ConfirmarArgs, IDiagnosable, IEtiquetable, ISearchable, IDataWriter
    {
        // ISearchable: the key and text of the search (KeyField and SearchField of 041's BusqDocumento).
        public object Key { get => StrIdDocumento; set { } }
        /// <summary>
        /// Both this setter and the one on Key are empty, so an assignment is accepted and
        /// discarded. Each read returns the current StrIdDocumento, and a header whose
        /// StrIdDocumento is still null searches and displays as null.
        /// </summary>
        public string DisplayField { get => StrIdDocumento; set { } }
        /// <summary>
        /// In-memory flag only. No member of this class reads it, and it is not derived from
        /// IntIdDocumentoModulo or BatchMode here.
        /// </summary>
        bool _EsDummie;
        [Ignore]
        public bool EsDummie
        {
            get => _EsDummie;
            set => SetProperty(ref _EsDummie, value);
        }

        /// <summary>
        /// Kept out of the table and not read anywhere in this class. It starts at 0 until a caller
        /// assigns a template.
        /// </summary>
        int _TemplateId;
        [Ignore]
        public int TemplateId
        {
            get => _TemplateId;
            set => SetProperty(ref _TemplateId, value);
        }

        /// <summary>
        /// Starts explicitly null, and the constructor leaves it that way, so code that adds items
        /// must create the collection first. Unlike the navigation collections it is an
        /// AsyncObservableCollection, the same type Guias uses.
        /// </summary>
        AsyncObservableCollection<EvvaRex_Documentos_Basico_Items> _EvvaRex_Documentos_Basico_Items = null;
        /// <summary>
        /// Cuando se trata de un ingreso y no se usa Batch Impot para ingresar, entonces se usa la Propiedad EvvaRex_vw_Documento_Items para Agregar Items
        /// </summary>
        [Ignore]
        public AsyncObservableCollection<EvvaRex_Documentos_Basico_Items> EvvaRex_Documentos_Basico_Items
        {
            get => _EvvaRex_Documentos_Basico_Items;
            set => SetProperty(ref _EvvaRex_Documentos_Basico_Items, value);
        }
        /// <summary>
        /// Atributo que indica que esta planilla requiere o no ser preliquidada al confirmar
        /// </summary>
        public bool PlanillaPreliquidada { get; set; }
        /// <summary>
        /// Backing for BatchMode. It is false by default, so a new header is in the normal save
        /// mode until a caller switches it.
        /// </summary>
        bool _BatchMode;
        /// <summary>
        /// No Mapeado en Base de Datos; se refiere a el modo de guardar el Documento. En este modo, el registro en la clase Merlin_TempCartera_Enc es un dummie para la creacion del documento
        /// </summary>
        [Ignore]
        public bool BatchMode
        {
            get
            {
                return _BatchMode;
            }

            set
            {
                // The third argument names the property as a literal, while the newer members pass
                // only the field and the value. If the property is renamed, this string has to be
                // renamed with it, or the change is reported under the old name.
                SetProperty(ref _BatchMode, value, "BatchMode");
            }
        }

        /// <summary>
        /// Starts at 0. This class never uses it to set DatFechaVencimiento, so the due date stays
        /// whatever was last assigned to it.
        /// </summary>
        int _PlazoPago = 0;
        /// <summary>
        /// No Mapeado en Base de datos, es una variable de control para calcular la fecha de vencimiento.
        /// </summary>
        [Ignore]
        public int PlazoPago
        {
            get
            {
                return _PlazoPago;
            }

            set
            {
                SetProperty(ref _PlazoPago, value, "PlazoPago");
            }
        }
        /// <summary>
        /// A plain auto-property, unlike its neighbours: setting it raises no change notification.
        /// Nothing here sets it when PlazoPago changes, so the two values stay independent unless a
        /// caller keeps them together.
        /// </summary>
        [Ignore]
        public bool PlazoPagoAsignado { get; set; }

        /// <summary>
        /// The value stored here is returned only while Merlin_Modulos is not loaded. While a
        /// module is loaded, every read overwrites it with the module's flag.
        /// </summary>
        bool _BitAfectaInventario;
        /// <summary>
        /// Esta propiead indica si este documento afecta o no el inventario.
        /// </summary>
        [Ignore]
        public bool BitAfectaInventario
        {
            get
            {
                // The module-driven flags share this read-through pattern. The assignment goes
                // straight to the field, not through SetProperty, so taking over the module value
                // raises no change notification. A value set through the setter lasts only until
                // the next read with a module loaded. For example, with
                // Merlin_Modulos.BitAfectaInventario true, setting false and then reading returns
                // true again.
                if (Merlin_Modulos != null)
                    _BitAfectaInventario = Merlin_Modulos.BitAfectaInventario;

                return _BitAfectaInventario;
            }
            set
            {
                // The notification raised here carries the assigned value. While Merlin_Modulos is
                // loaded, the next read replaces that value with the module's, without a second
                // notification.
                SetProperty(ref _BitAfectaInventario, value, "BitAfectaInventario");
            }
        }

        /// <summary>
        /// Typed as string, and the module value it copies is a string too. The cases listed in the
        /// summary therefore arrive as text, and comparisons against them have to use strings, not
        /// integers.
        /// </summary>
        string _DocMgr_TipoConceptoTransaccional;
        /// <summary>
        /// Define la configuración del campo IntConceptoTransaccional del documento 1-Requerido, 2-Opcional, 3-Oculto o apagado. Definido en tabla merlin_Modulos
        /// </summary>
        [Ignore]
        public string DocMgr_TipoConceptoTransaccional
        {
            get
            {
                // Same read-through as BitAfectaInventario. With a module loaded, the module's
                // text wins on every read, even when that text is null. Without a module, the last
                // stored value is returned.
                if (Merlin_Modulos != null)
                    _DocMgr_TipoConceptoTransaccional = Merlin_Modulos.DocMgr_TipoConceptoTransaccional;

                return _DocMgr_TipoConceptoTransaccional;
            }
            set
            {
                SetProperty(ref _DocMgr_TipoConceptoTransaccional, value, "DocMgr_TipoConceptoTransaccional");
            }
        }

        /// <summary>
        /// A null here is what allows the getter to fill the value from the module. A non-null
        /// value switches that fallback off.
        /// </summary>
        int? _IntIdMovimientoInv;
        /// <summary>
        /// Tipo de documento inventario derivado de este documento
        /// </summary>
        [Ignore]
        public int? IntIdMovimientoInv
        {
            get
            {
                // Unlike the other module-driven getters, this one copies only while the field is
                // null, so the first non-null value wins. Once a value is set, by a caller or from
                // the module, later module changes are not picked up, and setting null reopens the
                // fallback. Example: field null and module 7, so reads return 7 and keep it. After
                // setting 9, reads return 9 even though the module still says 7. If the module
                // itself holds null, the field stays null and the copy is tried again on the next
                // read.
                if (_IntIdMovimientoInv == null && Merlin_Modulos != null)
                    _IntIdMovimientoInv = Merlin_Modulos.IntIdMovimientoInv;

                return _IntIdMovimientoInv;
            }
            set
            {
                SetProperty(ref _IntIdMovimientoInv, value, "IntIdMovimientoInv");
            }
        }

        /// <summary>
        /// A plain notifying value with no fallback from any related record. This class never
        /// selects a transactional concept from it, and it is separate from the Merlin_INV_Bodegas
        /// navigation.
        /// </summary>
        int? _IntIdBodega;
        /// <summary>
        /// Campo no mappeado en base de datos que sirve para seleccionar un concepto transaccional de facturacion a partir de una bodega
        /// </summary>
        [Ignore]
        public int? IntIdBodega
        {
            get
            {
                return _IntIdBodega;
            }
            set
            {
                SetProperty(ref _IntIdBodega, value, "IntIdBodega");
            }
        }


        /// <summary>
        /// Defaults to 0 when no module is loaded and nothing was assigned, which is the first mode
        /// the summary lists.
        /// </summary>
        int _DocMgr_ModoImpuestosVentasCompras;
        /// <summary>
        /// Define las reglas para el calculo de los impuestos en las Ventas y las Compras
        /// 0 = se calculan normalmente; 
        /// 1 = Las Notas Creditos restan la BaseImpuestos y el Valor del Impuesto, 
        /// 2 = Las Notas Crédito no calculan valores de impuestos y los facturado de todos los conceptos se usan como %
        /// Definido en tabla merlin_Modulos
        /// </summary>
        [Ignore]
        public int DocMgr_ModoImpuestosVentasCompras
        {
            get
            {
                // Read-through from the module as above. The mode is a plain int, so this class
                // does not check that it is one of the listed cases, and any other number passes
                // through unchanged.
                if (Merlin_Modulos != null)
                    _DocMgr_ModoImpuestosVentasCompras = Merlin_Modulos.DocMgr_ModoImpuestosVentasCompras;

                return _DocMgr_ModoImpuestosVentasCompras;
            }
            set
            {
                SetProperty(ref _DocMgr_ModoImpuestosVentasCompras, value, "DocMgr_ModoImpuestosVentasCompras");
            }
        }

        /// <summary>
        /// Backing for the rounding flag. It is false, meaning rounding is not ignored, until a
        /// value is set or a module is loaded.
        /// </summary>
        bool _DocMgr_IgnorarRedondeoMoneda;
        /// <summary>
        /// Campo auxiliar bool, para determinar si al facturar e contabilizar el documento hay que usar o no hay que usar los redondeos de la moneda
        /// Definido en tabla merlin_Modulos
        /// </summary>
        [Ignore]
        public bool DocMgr_IgnorarRedondeoMoneda
        {
            get
            {
                // While the module is loaded, an assigned value is replaced on the next read. To
                // read a different rounding rule for one document, Merlin_Modulos has to change or
                // be set to null. Setting it to null also freezes the other module-driven values
                // at whatever they last copied.
                if (Merlin_Modulos != null)
                    _DocMgr_IgnorarRedondeoMoneda = Merlin_Modulos.DocMgr_IgnorarRedondeoMoneda;

                return _DocMgr_IgnorarRedondeoMoneda;
            }
            set
            {
                SetProperty(ref _DocMgr_IgnorarRedondeoMoneda, value, "DocMgr_IgnorarRedondeoMoneda");
            }
        }

        /// <summary>
        /// Short backing for the decimal places. It stays 0 until a transaction currency is loaded
        /// or a value is set.
        /// </summary>
        short _IntPlazasDecimales;
        /// <summary>
        /// Campo auxiliar para determinar cuantos decimales tendrá el documento
        /// </summary>
        [Ignore]
        public short IntPlazasDecimales 
        { 
            get
            {
                // Reads from Merlin_MonedaTransaccion, not from Merlin_Monedas or
                // Merlin_MonedaLocal, so the decimal places follow the transaction currency. With
                // no transaction currency loaded, the last stored value is used, which is 0 by
                // default.
                if (Merlin_MonedaTransaccion != null)
                    _IntPlazasDecimales = Merlin_MonedaTransaccion.IntPlazasDecimales;

                return _IntPlazasDecimales;
            }
            set
            {
                SetProperty(ref _IntPlazasDecimales, value, "IntPlazasDecimales");
            }
        }

        /// <summary>
        /// Campo auxiliar bool, definico en tabla merlin_contratos, indica si al tercero se le debe ignorar el calculo de impuestos en la compra y la venta
        /// </summary>
        bool _BitExcentoImpuestos;
        /// <summary>
        /// Driven by Merlin_Contratos alone. The other contract navigations of this class (1 to 4,
        /// 31, ship-to and salesperson) are never consulted for the exemption.
        /// </summary>
        [Ignore]
        public bool BitExcentoImpuestos
        {
            get
            {
                // Read-through from the contract: an assigned exemption survives only while
                // Merlin_Contratos is null. When that contract is loaded, every read returns its
                // flag and stores it without notifying.
                if (Merlin_Contratos != null)
                    _BitExcentoImpuestos = Merlin_Contratos.BitExcentoImpuestos;

                return _BitExcentoImpuestos;
            }
            set
            {
                SetProperty(ref _BitExcentoImpuestos, value, "BitExcentoImpuestos");
            }
        }

        /// <summary>
        /// Backing for the included-taxes flag. It keeps the last copied or assigned value once the
        /// contract is unloaded.
        /// </summary>
        bool _BitProveedorFacturaImpuestosIncluidos;
        /// <summary>
        /// Campo auxiliar bool, definico en tabla merlin_contratos, indica si este proveedor factura los impuestos incluidos
        /// </summary>
        [Ignore]
        public bool BitProveedorFacturaImpuestosIncluidos
        {
            get
            {
                // Same contract read-through as BitExcentoImpuestos. These two getters are the
                // only members of the class that read Merlin_Contratos.
                if (Merlin_Contratos != null)
                    _BitProveedorFacturaImpuestosIncluidos = Merlin_Contratos.BitProveedorFacturaImpuestosIncluidos;
                
                return _BitProveedorFacturaImpuestosIncluidos;
            }
            set
            {
                SetProperty(ref _BitProveedorFacturaImpuestosIncluidos, value, "BitProveedorFacturaImpuestosIncluidos");
            }
        }

        /// <summary>
        /// Backing used only when no transactional concept is loaded. It is false by default, so
        /// taxes are calculated unless a concept or a caller says otherwise.
        /// </summary>
        bool _BitNoCalcularImpuestos;
        /// <summary>
        /// Campo auxiliar bool, definido en tabla merlin_ConceptosTransaccionales, indica si se debe ignorar el calculo de impuestos en la compra y la venta
        /// </summary>
        [Ignore]
        public bool BitNoCalcularImpuestos
        {
            get
            {
                // Taken from the same transactional concept that StipulateConceptoPago reads.
                // Loading or replacing Merlin_ConceptosTransaccionales changes this flag on its
                // next read and changes what that method writes to CompraACredito.
                if (Merlin_ConceptosTransaccionales != null)
                    _BitNoCalcularImpuestos = Merlin_ConceptosTransaccionales.BitNoCalcularImpuestos;
                
                return _BitNoCalcularImpuestos;
            }
            set
            {
                SetProperty(ref _BitNoCalcularImpuestos, value, "BitNoCalcularImpuestos");
            }
        }

        /// <summary>
        /// A plain in-memory value with no fallback. It is not derived from Confirmado or from any
        /// other member here.
        /// </summary>
        int _IntIdDocumentoConfirmar;
        /// <summary>
        /// Campo auxiliar el cual el los documentos que requieren confirmacion contiene el id interno de estados de confirmacion y estados de modificacion
        /// </summary>
        [Ignore]
        public int IntIdDocumentoConfirmar
        {
            get
            {
                return _IntIdDocumentoConfirmar;
            }
            set
            {
                SetProperty(ref _IntIdDocumentoConfirmar, value, "IntIdDocumentoConfirmar");
            }
        }

        /// <summary>
        /// Starts null, because the constructor does not create it. It is a separate
        /// AsyncObservableCollection from the mapped Merlin_Movimientos_GuiaTpte and
        /// Merlin_Movimientos_GuiaTpte1 collections, and nothing here copies rows between them.
        /// </summary>
        AsyncObservableCollection<Merlin_Movimientos_GuiaTpte> _Guias;
        [Ignore]
        public AsyncObservableCollection<Merlin_Movimientos_GuiaTpte> Guias
        {
            get
            {
                return _Guias;
            }
            set
            {
                SetProperty(ref _Guias, value, "Guias");
            }
        }

        /// <summary>
        /// In-memory companion of the mapped Version column. This class never sets it from Version
        /// or compares the two, so any such check is made outside the header.
        /// </summary>
        int _VersionAlCargar;
        [Ignore]
        public int VersionAlCargar
        {
            get => _VersionAlCargar;
            set => SetProperty(ref _VersionAlCargar, value);
        }

        /// <summary>
        /// Campo mappeado en la tabla merlin_Modulos
        /// </summary>
        bool _BitDocMgr_CalcRetenciones;
        /// <summary>
        /// Read-through from the module like the other DocMgr values. As [Ignore] shows, the flag
        /// is not a column of this document's table.
        /// </summary>
        [Ignore]
        public bool BitDocMgr_CalcRetenciones
        {
            get
            {
                if (Merlin_Modulos != null)
                    _BitDocMgr_CalcRetenciones = Merlin_Modulos.BitDocMgr_CalcRetenciones;

                return _BitDocMgr_CalcRetenciones;
            }
            set
            {
                SetProperty(ref _BitDocMgr_CalcRetenciones, value, "BitDocMgr_CalcRetenciones");
            }
        }

        /// <summary>
        /// Campo mappeado en la tabla merlin_Modulos
        /// </summary>
        string _StrDescripcion;
        /// <summary>
        /// Keeps the last description copied from the module, or one assigned while no module was
        /// loaded.
        /// </summary>
        [Ignore]
        public string StrDescripcion
        {
            get
            {
                // The description returned is the module's, not the document's. With
                // Merlin_Modulos loaded, each read replaces the field with the module text. The
                // document's own note lives in StrObservacionDocumento.
                if (Merlin_Modulos != null)
                    _StrDescripcion = Merlin_Modulos.StrDescripcion;

                return _StrDescripcion;
            }
            set
            {
                SetProperty(ref _StrDescripcion, value, "StrDescripcion");
            }
        }

        /// <summary>
        /// A plain nullable value. Nothing here compares it with IntIdModulo or sets EsDummie from
        /// it.
        /// </summary>
        int? _IntIdDocumentoModulo;
        /// <summary>
        /// Campo que sirve para determinar si es un tipo de documento normal o un dumie para importación
        /// </summary>
        [Ignore]
        public int? IntIdDocumentoModulo
        {
            get
            {
                return _IntIdDocumentoModulo;
            }

            set
            {
                SetProperty(ref _IntIdDocumentoModulo, value, "IntIdDocumentoModulo");
            }
        }

        /// <summary>
        /// Every navigation collection starts empty so callers can Add without a null check.
        /// EvvaRex_Documentos_Basico_Items, Guias, Diagnostics, MovimientosContables, FiltroGrupo,
        /// Tags and Etiquetas are not created here and start as null. Every single-record
        /// navigation also starts null.
        /// </summary>
        public Merlin_MovimientoDocumentosFacturacion_Enc()
        {
            // Each line assigns through the property setter, so SetProperty runs once per
            // collection during construction, before any listener can be attached.
            Merlin_MovimientosCxC = new ObservableCollection<Merlin_MovimientosCxC>();
            Merlin_BR_Documentos_Mesa = new ObservableCollection<Merlin_BR_Documentos_Mesa>();
            Merlin_Br_FacturasMesa = new ObservableCollection<Merlin_Br_FacturasMesa>();
            Merlin_ConceptosFacturacion_Costos = new ObservableCollection<Merlin_ConceptosFacturacion_Costos>();
            Acopio_Recogidas = new ObservableCollection<Acopio_Recogidas>();
            // The three Acopio_Recogidas collections hold the same row type but are distinct
            // instances. Adding to one never shows in the others.
            Acopio_Recogidas1 = new ObservableCollection<Acopio_Recogidas>();
            Acopio_Recogidas2 = new ObservableCollection<Acopio_Recogidas>();
            Merlin_BR_Condiciones_x_Pedido = new ObservableCollection<Merlin_BR_Condiciones_x_Pedido>();
            Merlin_BR_Mesas = new ObservableCollection<Merlin_BR_Mesas>();
            Merlin_BR_HistoricoMesa = new ObservableCollection<Merlin_BR_HistoricoMesa>();
            Merlin_Movimientos = new ObservableCollection<Merlin_Movimientos>();
            // Same element type as Merlin_Movimientos, but a separate collection, and this class
            // never merges or compares the two.
            Merlin_MovimientosDocCruce = new ObservableCollection<Merlin_Movimientos>();
            Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente = new ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente>();
            Merlin_Movimientos_Caja = new ObservableCollection<Merlin_Movimientos_Caja>();
            EvvaRex_Cartera_Saldos = new ObservableCollection<EvvaRex_Cartera_Saldos>();
            EvvaRex_CuentaCorriente_Cuotas = new ObservableCollection<EvvaRex_CuentaCorriente_Cuotas>();
            EvvaRex_Cust_CompraVentaGanado = new ObservableCollection<EvvaRex_Cust_CompraVentaGanado>();
            Merlin_LotesContabilizados_Detalle = new ObservableCollection<Merlin_LotesContabilizados_Detalle>();
            EvvaRex_Empaques = new ObservableCollection<EvvaRex_Empaques>();
            // Both GuiaTpte collections are created here. The in-memory Guias list is not one of
            // them.
            Merlin_Movimientos_GuiaTpte = new ObservableCollection<Merlin_Movimientos_GuiaTpte>();
            Merlin_Movimientos_GuiaTpte1 = new ObservableCollection<Merlin_Movimientos_GuiaTpte>();
            Merlin_Movimientos_Novedades_Empaques = new ObservableCollection<Merlin_Movimientos_Novedades_Empaques>();
            EvvaRex_FACE_EventosPorDocumento = new ObservableCollection<EvvaRex_FACE_EventosPorDocumento>();
            Merlin_Inv_HistoricoInventario = new ObservableCollection<Merlin_Inv_HistoricoInventario>();
            Merlin_Movimientos_Novedades = new ObservableCollection<Merlin_Movimientos_Novedades>();
            EvvaRex_inv_MaestroLotes = new ObservableCollection<EvvaRex_inv_MaestroLotes>();
            Merlin_Movimientos_Novedades_Impuestos = new ObservableCollection<Merlin_Movimientos_Novedades_Impuestos>();
            Merlin_Movimientos_Otros = new ObservableCollection<Merlin_Movimientos_Otros>();
            EvvaRex_Pedidos_OrdenesFijas = new ObservableCollection<EvvaRex_Pedidos_OrdenesFijas>();
            EvvaRex_PresupuestosControlEjecucion = new ObservableCollection<EvvaRex_PresupuestosControlEjecucion>();
            Merlin_Movimientos_Produccion = new ObservableCollection<Merlin_Movimientos_Produccion>();
            Merlin_Citas_Encabezado = new ObservableCollection<Merlin_Citas_Encabezado>();
            // The two Citas collections, like the two certificate and two referenced-document
            // pairs below, are separate instances of the same element type.
            Merlin_Citas_Encabezado1 = new ObservableCollection<Merlin_Citas_Encabezado>();
            Merlin_Movimientos_Seriales = new ObservableCollection<Merlin_Movimientos_Seriales>();
            CertificadosPorDocumento = new ObservableCollection<CertificadosPorDocumento>();
            CertificadosPorDocumento1 = new ObservableCollection<CertificadosPorDocumento>();
            // This collection holds DocumentosConSaldoEnCartera items, not rows of a type with its
            // own name, so code adding to it must use that type.
            Merlin_MovimientoDocumentosFacturacion_Enc_Docs_x_Recaudar = new ObservableCollection<DocumentosConSaldoEnCartera>();
            EvvaRex_inv_MovimientoLote = new ObservableCollection<EvvaRex_inv_MovimientoLote>();
            Merlin_Movimientos_Pedidos_Metricas = new ObservableCollection<Merlin_Movimientos_Pedidos_Metricas>();
            EvvaRex_DocumentosReferenciados = new ObservableCollection<EvvaRex_DocumentosReferenciados>();
            EvvaRex_DocumentosReferenciados1 = new ObservableCollection<EvvaRex_DocumentosReferenciados>();
            EvvaRex_Contabilidad_Detalle = new ObservableCollection<EvvaRex_Contabilidad_Detalle>();
            // Last collection created. A navigation collection added to the class later needs a
            // line here too if callers are to keep adding without a null check.
            EvvaRex_Salud_FevRips_Envio = new ObservableCollection<EvvaRex_Salud_FevRips_Envio>();
        }

        /// <summary>
        /// From here on, members without [Ignore] are table columns. Each setter routes through
        /// SetProperty, the same notification path the in-memory members use.
        /// </summary>
        int _IntIdEmpresa;
        public int IntIdEmpresa {
            get => _IntIdEmpresa;
            set => SetProperty(ref _IntIdEmpresa, value);
        }

        /// <summary>
        /// Contract and cycle identifiers are decimals, while company, document and module
        /// identifiers are ints. Values copied from other tables must keep these types to fit.
        /// </summary>
        decimal _NumIdContrato;
        public decimal NumIdContrato {
            get => _NumIdContrato;
            set => SetProperty(ref _NumIdContrato, value);
        }

        decimal _NumIdCiclo;
        public decimal NumIdCiclo {
            get => _NumIdCiclo;
            set => SetProperty(ref _NumIdCiclo, value);
        }

        /// <summary>
        /// Numeric id kept alongside the string StrIdDocumento. Search and tagging in this class
        /// read only the string.
        /// </summary>
        int _IntIdDocumento;
        public int IntIdDocumento {
            get => _IntIdDocumento;
            set => SetProperty(ref _IntIdDocumento, value);
        }

        decimal _NumDocumentonumero;
        public decimal NumDocumentonumero {
            get => _NumDocumentonumero;
            set => SetProperty(ref _NumDocumentonumero, value);
        }

        /// <summary>
        /// The string key of the header. Key, DisplayField, TagIdEntidad and DescripcionEntidad all
        /// return it, and KeyName names it, so changing it re-identifies the header for search and
        /// tagging at once.
        /// </summary>
        string _StrIdDocumento;
        public string StrIdDocumento {
            get => _StrIdDocumento;
            set => SetProperty(ref _StrIdDocumento, value);
        }

        /// <summary>
        /// NumValor_CR and NumValor_DB are stored as separate non-null decimals that default to 0.
        /// This class never computes either one from the items or from the other.
        /// </summary>
        decimal _NumValor_CR;
        public decimal NumValor_CR {
            get => _NumValor_CR;
            set => SetProperty(ref _NumValor_CR, value);
        }

        decimal _NumValor_DB;
        public decimal NumValor_DB {
            get => _NumValor_DB;
            set => SetProperty(ref _NumValor_DB, value);
        }

        string _StrObservacionDocumento;
        public string StrObservacionDocumento {
            get => _StrObservacionDocumento;
            set => SetProperty(ref _StrObservacionDocumento, value);
        }

        bool _BitEstadoImpreso;
        public bool BitEstadoImpreso {
            get => _BitEstadoImpreso;
            set => SetProperty(ref _BitEstadoImpreso, value);
        }

        int _IntNumeroCopias;
        public int IntNumeroCopias {
            get => _IntNumeroCopias;
            set => SetProperty(ref _IntNumeroCopias, value);
        }

        /// <summary>
        /// Stored flag only. Nothing in this class blocks edits or changes totals when it is true.
        /// </summary>
        bool _BitEstadoAnulado;
        public bool BitEstadoAnulado {
            get => _BitEstadoAnulado;
            set => SetProperty(ref _BitEstadoAnulado, value);
        }

        int _IntIdModulo;
        public int IntIdModulo {
            get => _IntIdModulo;
            set => SetProperty(ref _IntIdModulo, value);
        }

        decimal _NumIdFinanciacion;
        public decimal NumIdFinanciacion {
            get => _NumIdFinanciacion;
            set => SetProperty(ref _NumIdFinanciacion, value);
        }

        /// <summary>
        /// Nullable, so a header can exist without a document date. DatFechaVencimiento below is
        /// just as independent and is not computed from this date or from PlazoPago here.
        /// </summary>
        DateTime? _DatFechaDocumento;
        public DateTime? DatFechaDocumento {
            get => _DatFechaDocumento;
            set => SetProperty(ref _DatFechaDocumento, value);
        }

        DateTime? _DatFechaVencimiento;
        public DateTime? DatFechaVencimiento {
            get => _DatFechaVencimiento;
            set => SetProperty(ref _DatFechaVencimiento, value);
        }

        decimal? _NumIdLote;
        public decimal? NumIdLote {
            get => _NumIdLote;
            set => SetProperty(ref _NumIdLote, value);
        }

        /// <summary>
        /// The generate and modify pairs are plain columns. Nothing in this class stamps a user or
        /// a time automatically when a value changes.
        /// </summary>
        string _StrUsuarioGenera;
        public string StrUsuarioGenera {
            get => _StrUsuarioGenera;
            set => SetProperty(ref _StrUsuarioGenera, value);
        }

        /// <summary>
        /// Not nullable, unlike the modify date. Until it is set it holds DateTime.MinValue.
        /// </summary>
        DateTime _DatFechaGenera;
        public DateTime DatFechaGenera {
            get => _DatFechaGenera;
            set => SetProperty(ref _DatFechaGenera, value);
        }

        string _StrUsuarioModifica;
        public string StrUsuarioModifica {
            get => _StrUsuarioModifica;
            set => SetProperty(ref _StrUsuarioModifica, value);
        }

        DateTime? _DatFechaModifica;
        public DateTime? DatFechaModifica {
            get => _DatFechaModifica;
            set => SetProperty(ref _DatFechaModifica, value);
        }

        decimal? _NumIdProyectoCliente;
        public decimal? NumIdProyectoCliente {
            get => _NumIdProyectoCliente;
            set => SetProperty(ref _NumIdProyectoCliente, value);
        }

        DateTime? _DatFechaRecaudo;
        public DateTime? DatFechaRecaudo {
            get => _DatFechaRecaudo;
            set => SetProperty(ref _DatFechaRecaudo, value);
        }

        /// <summary>
        /// IntIdMonedaConvertida falls back to this value whenever no converted currency has been
        /// assigned.
        /// </summary>
        int _IntIdmoneda;
        public int IntIdmoneda {
            get => _IntIdmoneda;
            set => SetProperty(ref _IntIdmoneda, value);
        }

        int _IntIdMonedaLocal;
        public int IntIdMonedaLocal {
            get => _IntIdMonedaLocal;
            set => SetProperty(ref _IntIdMonedaLocal, value);
        }

        /// <summary>
        /// Defaults to 0. Nothing here multiplies amounts by it, and NumValorFacturaMonedaLocal is
        /// not computed from it inside this class.
        /// </summary>
        decimal _NumValorTrm;
        public decimal NumValorTrm {
            get => _NumValorTrm;
            set => SetProperty(ref _NumValorTrm, value);
        }

        int? _IntIdListaPrecios;
        public int? IntIdListaPrecios {
            get => _IntIdListaPrecios;
            set => SetProperty(ref _IntIdListaPrecios, value);
        }

        string _StrEstacionDeTrabajo;
        public string StrEstacionDeTrabajo {
            get => _StrEstacionDeTrabajo;
            set => SetProperty(ref _StrEstacionDeTrabajo, value);
        }

        int? _IntIdTurno;
        public int? IntIdTurno {
            get => _IntIdTurno;
            set => SetProperty(ref _IntIdTurno, value);
        }

        string _StrDocReferenciaCompras;
        public string StrDocReferenciaCompras {
            get => _StrDocReferenciaCompras;
            set => SetProperty(ref _StrDocReferenciaCompras, value);
        }

        decimal? _NumIdTerceroVendedor;
        public decimal? NumIdTerceroVendedor {
            get => _NumIdTerceroVendedor;
            set => SetProperty(ref _NumIdTerceroVendedor, value);
        }

        string _StrIdDocumentoPedido;
        public string StrIdDocumentoPedido {
            get => _StrIdDocumentoPedido;
            set => SetProperty(ref _StrIdDocumentoPedido, value);
        }

        string _StrObservacionDocumentoRtf;
        public string StrObservacionDocumentoRtf {
            get => _StrObservacionDocumentoRtf;
            set => SetProperty(ref _StrObservacionDocumentoRtf, value);
        }

        /// <summary>
        /// The id column only. The related record read by BitNoCalcularImpuestos and
        /// StipulateConceptoPago is Merlin_ConceptosTransaccionales, and this class does not load
        /// that record from this id.
        /// </summary>
        int? _IntIdConceptoTransaccional;
        public int? IntIdConceptoTransaccional {
            get => _IntIdConceptoTransaccional;
            set => SetProperty(ref _IntIdConceptoTransaccional, value);
        }

        /// <summary>
        /// Nullable, so null, false and true can each be stored. Code testing it needs to handle
        /// the null case separately from false.
        /// </summary>
        bool? _BitFacturado;
        public bool? BitFacturado {
            get => _BitFacturado;
            set => SetProperty(ref _BitFacturado, value);
        }

        string _StrIdDocumentoFactura;
        public string StrIdDocumentoFactura {
            get => _StrIdDocumentoFactura;
            set => SetProperty(ref _StrIdDocumentoFactura, value);
        }

        bool _BitAnticipos;
        public bool BitAnticipos {
            get => _BitAnticipos;
            set => SetProperty(ref _BitAnticipos, value);
        }

        bool _BitLegalizarAnticipos;
        public bool BitLegalizarAnticipos {
            get => _BitLegalizarAnticipos;
            set => SetProperty(ref _BitLegalizarAnticipos, value);
        }

        bool _BitOtrosIngresosEgresosNoCausados;
        public bool BitOtrosIngresosEgresosNoCausados {
            get => _BitOtrosIngresosEgresosNoCausados;
            set => SetProperty(ref _BitOtrosIngresosEgresosNoCausados, value);
        }

        int? _IntIdMesa;
        public int? IntIdMesa {
            get => _IntIdMesa;
            set => SetProperty(ref _IntIdMesa, value);
        }

        bool _BitAutomatico;
        public bool BitAutomatico {
            get => _BitAutomatico;
            set => SetProperty(ref _BitAutomatico, value);
        }

        /// <summary>
        /// The year, month, week, quarter, bimester and day parts are stored separately and are not
        /// derived from DatFechaDocumento here. Changing the date does not update them, and
        /// changing them does not update the date.
        /// </summary>
        int? _IntIdYear;
        public int? IntIdYear {
            get => _IntIdYear;
            set => SetProperty(ref _IntIdYear, value);
        }

        int? _IntIdMes;
        public int? IntIdMes {
            get => _IntIdMes;
            set => SetProperty(ref _IntIdMes, value);
        }

        int? _IntIdSemana;
        public int? IntIdSemana {
            get => _IntIdSemana;
            set => SetProperty(ref _IntIdSemana, value);
        }

        int? _IntIdTrimestre;
        public int? IntIdTrimestre {
            get => _IntIdTrimestre;
            set => SetProperty(ref _IntIdTrimestre, value);
        }

        int? _IntIdBimestre;
        public int? IntIdBimestre {
            get => _IntIdBimestre;
            set => SetProperty(ref _IntIdBimestre, value);
        }

        bool _BitCodigoRecaudoUsado;
        public bool BitCodigoRecaudoUsado {
            get => _BitCodigoRecaudoUsado;
            set => SetProperty(ref _BitCodigoRecaudoUsado, value);
        }

        int _IntIdUnidadDeNegocio;
        public int IntIdUnidadDeNegocio {
            get => _IntIdUnidadDeNegocio;
            set => SetProperty(ref _IntIdUnidadDeNegocio, value);
        }

        DateTime? _DatFechaPagoConRecargo;
        public DateTime? DatFechaPagoConRecargo {
            get => _DatFechaPagoConRecargo;
            set => SetProperty(ref _DatFechaPagoConRecargo, value);
        }

        short? _IntIdCanalVentas;
        public short? IntIdCanalVentas {
            get => _IntIdCanalVentas;
            set => SetProperty(ref _IntIdCanalVentas, value);
        }

        bool? _Bit_OP_Programada;
        public bool? Bit_OP_Programada {
            get => _Bit_OP_Programada;
            set => SetProperty(ref _Bit_OP_Programada, value);
        }

        string _StrUsuarioAtiende;
        public string StrUsuarioAtiende {
            get => _StrUsuarioAtiende;
            set => SetProperty(ref _StrUsuarioAtiende, value);
        }

        short? _NumIdTurnoAutoServicio;
        public short? NumIdTurnoAutoServicio {
            get => _NumIdTurnoAutoServicio;
            set => SetProperty(ref _NumIdTurnoAutoServicio, value);
        }

        /// <summary>
        /// Held as raw text. No parsing or validation of the XML content happens in this class.
        /// </summary>
        string _TxtXMLDistribucion;
        public string TxtXMLDistribucion {
            get => _TxtXMLDistribucion;
            set => SetProperty(ref _TxtXMLDistribucion, value);
        }

        string _StrIdDocumento_Liquida_Distribucion;
        public string StrIdDocumento_Liquida_Distribucion {
            get => _StrIdDocumento_Liquida_Distribucion;
            set => SetProperty(ref _StrIdDocumento_Liquida_Distribucion, value);
        }

        int? _IntIdVehiculo;
        public int? IntIdVehiculo {
            get => _IntIdVehiculo;
            set => SetProperty(ref _IntIdVehiculo, value);
        }

        int? _IntIdResolucion;
        public int? IntIdResolucion {
            get => _IntIdResolucion;
            set => SetProperty(ref _IntIdResolucion, value);
        }

        int? _IntIdListaDescuentos;
        public int? IntIdListaDescuentos {
            get => _IntIdListaDescuentos;
            set => SetProperty(ref _IntIdListaDescuentos, value);
        }

        int? _IntIdestadoOP;
        public int? IntIdestadoOP {
            get => _IntIdestadoOP;
            set => SetProperty(ref _IntIdestadoOP, value);
        }

        short? _IntIdEstado;
        public short? IntIdEstado {
            get => _IntIdEstado;
            set => SetProperty(ref _IntIdEstado, value);
        }

        DateTime? _Dat_FechaFinanciacion;
        public DateTime? Dat_FechaFinanciacion {
            get => _Dat_FechaFinanciacion;
            set => SetProperty(ref _Dat_FechaFinanciacion, value);
        }

        bool _BitTareasServicioProgramadas;
        public bool BitTareasServicioProgramadas {
            get => _BitTareasServicioProgramadas;
            set => SetProperty(ref _BitTareasServicioProgramadas, value);
        }

        short? _IntIdDia;
        public short? IntIdDia {
            get => _IntIdDia;
            set => SetProperty(ref _IntIdDia, value);
        }

        int _IntNumeroPersonasQuePagan;
        public int IntNumeroPersonasQuePagan {
            get => _IntNumeroPersonasQuePagan;
            set => SetProperty(ref _IntNumeroPersonasQuePagan, value);
        }

        /// <summary>
        /// NumAiu_A, NumAiu_I and NumAiu_U are independent nullable decimals. Whether they are
        /// inside the price is kept in the separate Aiu_IncluidoEnElPrecio flag, and nothing here
        /// combines the four.
        /// </summary>
        decimal? _NumAiu_A;
        public decimal? NumAiu_A {
            get => _NumAiu_A;
            set => SetProperty(ref _NumAiu_A, value);
        }

        decimal? _NumAiu_I;
        public decimal? NumAiu_I {
            get => _NumAiu_I;
            set => SetProperty(ref _NumAiu_I, value);
        }

        decimal? _NumAiu_U;
        public decimal? NumAiu_U {
            get => _NumAiu_U;
            set => SetProperty(ref _NumAiu_U, value);
        }

        bool? _Aiu_IncluidoEnElPrecio;
        public bool? Aiu_IncluidoEnElPrecio {
            get => _Aiu_IncluidoEnElPrecio;
            set => SetProperty(ref _Aiu_IncluidoEnElPrecio, value);
        }

        decimal? _NumIdTerceroPaciente;
        public decimal? NumIdTerceroPaciente {
            get => _NumIdTerceroPaciente;
            set => SetProperty(ref _NumIdTerceroPaciente, value);
        }

        decimal? _AcopioCantidadEntregadaPlanta;
        public decimal? AcopioCantidadEntregadaPlanta {
            get => _AcopioCantidadEntregadaPlanta;
            set => SetProperty(ref _AcopioCantidadEntregadaPlanta, value);
        }

        int? _IntIdbodegaAcopio;
        public int? IntIdbodegaAcopio {
            get => _IntIdbodegaAcopio;
            set => SetProperty(ref _IntIdbodegaAcopio, value);
        }

        bool? _PlanillaAcopioGenerada;
        public bool? PlanillaAcopioGenerada {
            get => _PlanillaAcopioGenerada;
            set => SetProperty(ref _PlanillaAcopioGenerada, value);
        }

        bool? _PlanillaAcopioLiquidada;
        public bool? PlanillaAcopioLiquidada {
            get => _PlanillaAcopioLiquidada;
            set => SetProperty(ref _PlanillaAcopioLiquidada, value);
        }

        DateTime? _FechaEntregaAcopio;
        public DateTime? FechaEntregaAcopio {
            get => _FechaEntregaAcopio;
            set => SetProperty(ref _FechaEntregaAcopio, value);
        }

        decimal? _CantidadEntregaAcopio;
        public decimal? CantidadEntregaAcopio {
            get => _CantidadEntregaAcopio;
            set => SetProperty(ref _CantidadEntregaAcopio, value);
        }

        bool _PlanillaAcopioConfirmada;
        public bool PlanillaAcopioConfirmada {
            get => _PlanillaAcopioConfirmada;
            set => SetProperty(ref _PlanillaAcopioConfirmada, value);
        }

        bool _PlanillaAcopioAporteLiquidado;
        public bool PlanillaAcopioAporteLiquidado {
            get => _PlanillaAcopioAporteLiquidado;
            set => SetProperty(ref _PlanillaAcopioAporteLiquidado, value);
        }

        decimal? _SaludValorCopago;
        public decimal? SaludValorCopago {
            get => _SaludValorCopago;
            set => SetProperty(ref _SaludValorCopago, value);
        }

        decimal? _GramaId;
        public decimal? GramaId {
            get => _GramaId;
            set => SetProperty(ref _GramaId, value);
        }

        bool _OriginadoPorMerlin;
        public bool OriginadoPorMerlin {
            get => _OriginadoPorMerlin;
            set => SetProperty(ref _OriginadoPorMerlin, value);
        }

        decimal? _IdGrama;
        public decimal? IdGrama {
            get => _IdGrama;
            set => SetProperty(ref _IdGrama, value);
        }

        decimal? _IdRegistroHuesped;
        public decimal? IdRegistroHuesped {
            get => _IdRegistroHuesped;
            set => SetProperty(ref _IdRegistroHuesped, value);
        }

        bool _Contabilizado;
        public bool Contabilizado {
            get => _Contabilizado;
            set => SetProperty(ref _Contabilizado, value);
        }

        decimal? _IdRemisionRips;
        public decimal? IdRemisionRips {
            get => _IdRemisionRips;
            set => SetProperty(ref _IdRemisionRips, value);
        }

        decimal? _IdGramaSeguimiento;
        public decimal? IdGramaSeguimiento {
            get => _IdGramaSeguimiento;
            set => SetProperty(ref _IdGramaSeguimiento, value);
        }

        string _StrIdDocumentoVinculado;
        public string StrIdDocumentoVinculado {
            get => _StrIdDocumentoVinculado;
            set => SetProperty(ref _StrIdDocumentoVinculado, value);
        }

        decimal? _NumIdContratoShipTo;
        public decimal? NumIdContratoShipTo {
            get => _NumIdContratoShipTo;
            set => SetProperty(ref _NumIdContratoShipTo, value);
        }

        /// <summary>
        /// The four lock columns (Locked, LockBy, LockExpiration, LockId) are only stored. This
        /// class never checks expiry or ownership before a write, and it never sets them itself.
        /// </summary>
        bool _Locked;
        public bool Locked {
            get => _Locked;
            set => SetProperty(ref _Locked, value);
        }

        string _LockBy;
        public string LockBy {
            get => _LockBy;
            set => SetProperty(ref _LockBy, value);
        }

        DateTime? _LockExpiration;
        public DateTime? LockExpiration {
            get => _LockExpiration;
            set => SetProperty(ref _LockExpiration, value);
        }

        string _LockId;
        public string LockId {
            get => _LockId;
            set => SetProperty(ref _LockId, value);
        }

        int? _IdInmueble;
        public int? IdInmueble {
            get => _IdInmueble;
            set => SetProperty(ref _IdInmueble, value);
        }

        string _StrIdDocumentoCP;
        public string StrIdDocumentoCP {
            get => _StrIdDocumentoCP;
            set => SetProperty(ref _StrIdDocumentoCP, value);
        }

        string _Dex;
        public string Dex {
            get => _Dex;
            set => SetProperty(ref _Dex, value);
        }

        DateTime? _FechaDex;
        public DateTime? FechaDex {
            get => _FechaDex;
            set => SetProperty(ref _FechaDex, value);
        }

        bool _ProcesadoEnCartera;
        public bool ProcesadoEnCartera {
            get => _ProcesadoEnCartera;
            set => SetProperty(ref _ProcesadoEnCartera, value);
        }

        int? _IdSede;
        public int? IdSede {
            get => _IdSede;
            set => SetProperty(ref _IdSede, value);
        }

        int _CompatibilidadCartera;
        public int CompatibilidadCartera {
            get => _CompatibilidadCartera;
            set => SetProperty(ref _CompatibilidadCartera, value);
        }

        bool _DocumentoCruceAutomaticoESP;
        public bool DocumentoCruceAutomaticoESP {
            get => _DocumentoCruceAutomaticoESP;
            set => SetProperty(ref _DocumentoCruceAutomaticoESP, value);
        }

        decimal _IdCicloFacturaESP;
        public decimal IdCicloFacturaESP {
            get => _IdCicloFacturaESP;
            set => SetProperty(ref _IdCicloFacturaESP, value);
        }

        bool _MarcadoParaCorte;
        public bool MarcadoParaCorte {
            get => _MarcadoParaCorte;
            set => SetProperty(ref _MarcadoParaCorte, value);
        }

        int? _IdIncoterm;
        public int? IdIncoterm {
            get => _IdIncoterm;
            set => SetProperty(ref _IdIncoterm, value);
        }

        string _StrCodigoGeoIncoterm;
        public string StrCodigoGeoIncoterm {
            get => _StrCodigoGeoIncoterm;
            set => SetProperty(ref _StrCodigoGeoIncoterm, value);
        }

        /// <summary>
        /// The current-account fields are stored as entered. This class does not work out
        /// ValorCuota from a total and NumCuotasCuentaCorriente, and it does not build the
        /// EvvaRex_CuentaCorriente_Cuotas rows from them.
        /// </summary>
        int? _NumCuotasCuentaCorriente;
        public int? NumCuotasCuentaCorriente {
            get => _NumCuotasCuentaCorriente;
            set => SetProperty(ref _NumCuotasCuentaCorriente, value);
        }

        decimal? _ValorCuota;
        public decimal? ValorCuota {
            get => _ValorCuota;
            set => SetProperty(ref _ValorCuota, value);
        }

        decimal? _ValorInicial;
        public decimal? ValorInicial {
            get => _ValorInicial;
            set => SetProperty(ref _ValorInicial, value);
        }

        int? _PeriodoCuotaCuentaCorriente;
        public int? PeriodoCuotaCuentaCorriente {
            get => _PeriodoCuotaCuentaCorriente;
            set => SetProperty(ref _PeriodoCuotaCuentaCorriente, value);
        }

        int? _FrecuenciaCuotaCuentaCorriente;
        public int? FrecuenciaCuotaCuentaCorriente {
            get => _FrecuenciaCuotaCuentaCorriente;
            set => SetProperty(ref _FrecuenciaCuotaCuentaCorriente, value);
        }

        decimal? _ESP_CicloReactivarCobro;
        public decimal? ESP_CicloReactivarCobro {
            get => _ESP_CicloReactivarCobro;
            set => SetProperty(ref _ESP_CicloReactivarCobro, value);
        }

        /// <summary>
        /// Mapped flag, separate from IntIdDocumentoConfirmar, which lives in memory only. Neither
        /// one is derived from the other.
        /// </summary>
        bool _Confirmado;
        public bool Confirmado {
            get => _Confirmado;
            set => SetProperty(ref _Confirmado, value);
        }

        decimal _ValorCuotasAdicionalesCuentaCorriente;
        public decimal ValorCuotasAdicionalesCuentaCorriente {
            get => _ValorCuotasAdicionalesCuentaCorriente;
            set => SetProperty(ref _ValorCuotasAdicionalesCuentaCorriente, value);
        }

        DateTime? _FechaInicialCuentaCorriente;
        public DateTime? FechaInicialCuentaCorriente {
            get => _FechaInicialCuentaCorriente;
            set => SetProperty(ref _FechaInicialCuentaCorriente, value);
        }

        /// <summary>
        /// Mapped column, unlike VersionAlCargar. Nothing in this class restricts it to the values
        /// the summary lists.
        /// </summary>
        int _Version;
        /// <summary>
        /// Version No 1, 2 o 3
        /// </summary>
        public int Version
        {
            get => _Version;
            set => SetProperty(ref _Version, value);
        }

        int _ModoPresupuesto;
        /// <summary>
        /// Presupuestos Ventas
        /// </summary>
        public int ModoPresupuesto {
            get => _ModoPresupuesto;
            set => SetProperty(ref _ModoPresupuesto, value);
        }

        int _EstadoPresupuesto;
        /// <summary>
        /// Presupuestos Ventas
        /// </summary>
        public int EstadoPresupuesto {
            get => _EstadoPresupuesto;
            set => SetProperty(ref _EstadoPresupuesto, value);
        }

        string _DocumentoPPSRelacionado;
        /// <summary>
        /// Presupuestos Ventas
        /// </summary>
        public string DocumentoPPSRelacionado {
            get => _DocumentoPPSRelacionado;
            set => SetProperty(ref _DocumentoPPSRelacionado, value);
        }

        string _FaceUUID;
        /// <summary>
        /// Facturación electrónica
        /// </summary>
        public string FaceUUID
        {
            get => _FaceUUID;
            set => SetProperty(ref _FaceUUID, value);
        }

        /// <summary>
        /// A decimal column, distinct from the search Key, which is StrIdDocumento.
        /// </summary>
        decimal _Id;
        /// <summary>
        /// Campo no usado en Merlin ERP - DMS
        /// </summary>
        public decimal Id {
            get => _Id;
            set => SetProperty(ref _Id, value);
        }

        string _StrIdDocumentoBaseNota;
        public string StrIdDocumentoBaseNota {
            get => _StrIdDocumentoBaseNota;
            set => SetProperty(ref _StrIdDocumentoBaseNota, value);
        }

        int _IdCustomization;
        /// <summary>
        /// Campo no usado en Merlin ERP - DMS
        /// </summary>
        public int IdCustomization {
            get => _IdCustomization;
            set => SetProperty(ref _IdCustomization, value);
        }

        decimal? _ShippingId;
        /// <summary>
        /// Campo no usado en Merlin ERP - DMS
        /// </summary>
        public decimal? ShippingId {
            get => _ShippingId;
            set => SetProperty(ref _ShippingId, value);
        }

        decimal? _IdTerceroCondicionesComerciales;
        /// <summary>
        /// Campo no usado en Merlin ERP - DMS
        /// </summary>
        public decimal? IdTerceroCondicionesComerciales {
            get => _IdTerceroCondicionesComerciales;
            set => SetProperty(ref _IdTerceroCondicionesComerciales, value);
        }

        decimal _PorcentajeDescuentoPiePagina;
        /// <summary>
        /// Campo no usado en Merlin ERP - DMS
        /// </summary>
        public decimal PorcentajeDescuentoPiePagina {
            get => _PorcentajeDescuentoPiePagina;
            set => SetProperty(ref _PorcentajeDescuentoPiePagina, value);
        }

        decimal _ValorDescuentoPiePagina;
        /// <summary>
        /// Campo no usado en Merlin ERP - DMS
        /// </summary>
        public decimal ValorDescuentoPiePagina {
            get => _ValorDescuentoPiePagina;
            set => SetProperty(ref _ValorDescuentoPiePagina, value);
        }

        bool? _ForzarImpuestosIncluidosCompras;
        /// <summary>
        /// Campo no usado en Merlin ERP - DMS
        /// </summary>
        public bool? ForzarImpuestosIncluidosCompras {
            get => _ForzarImpuestosIncluidosCompras;
            set => SetProperty(ref _ForzarImpuestosIncluidosCompras, value);
        }

        string _StrIdDocumentoReserva;
        /// <summary>
        /// Campo no usado en Merlin ERP - DMS
        /// </summary>
        public string StrIdDocumentoReserva {
            get => _StrIdDocumentoReserva;
            set => SetProperty(ref _StrIdDocumentoReserva, value);
        }

        string _NominaPeriodoReporte;
        /// <summary>
        /// Campo no usado en Merlin ERP - DMS
        /// </summary>
        public string NominaPeriodoReporte {
            get => _NominaPeriodoReporte;
            set => SetProperty(ref _NominaPeriodoReporte, value);
        }

        decimal? _IdContratoNomina;
        /// <summary>
        /// Campo no usado en Merlin ERP - DMS
        /// </summary>
        public decimal? IdContratoNomina {
            get => _IdContratoNomina;
            set => SetProperty(ref _IdContratoNomina, value);
        }

        /// <summary>
        /// El valor del ajuste al peso.  Puede ser cualquier valor y puede ser positivo o negativo
        /// </summary>
        decimal? _ValorAjusteAlPeso;
        /// <summary>
        /// Campo no usado en Merlin ERP - DMS
        /// </summary>
        public decimal? ValorAjusteAlPeso {
            get => _ValorAjusteAlPeso;
            set => SetProperty(ref _ValorAjusteAlPeso, value);
        }

        int? _EstadoDocumentoNomina;
        /// <summary>
        /// Campo no usado en Merlin ERP - DMS
        /// </summary>
        public int? EstadoDocumentoNomina {
            get => _EstadoDocumentoNomina;
            set => SetProperty(ref _EstadoDocumentoNomina, value);
        }

        int? _TipoNotaAjusteNomina;
        /// <summary>
        /// Campo no usado en Merlin ERP - DMS
        /// </summary>
        public int? TipoNotaAjusteNomina {
            get => _TipoNotaAjusteNomina;
            set => SetProperty(ref _TipoNotaAjusteNomina, value);
        }

        bool _Importado;
        /// <summary>
        /// Campo no usado en Merlin ERP - DMS
        /// </summary>
        public bool Importado {
            get => _Importado;
            set => SetProperty(ref _Importado, value);
        }

        decimal? _IdDireccion;
        /// <summary>
        /// Campo no usado en Merlin ERP - DMS
        /// </summary>
        public decimal? IdDireccion {
            get => _IdDireccion;
            set => SetProperty(ref _IdDireccion, value);
        }

        decimal? _IdMensajeroDomicilios;
        /// <summary>
        /// Campo no usado en Merlin ERP - DMS
        /// </summary>
        public decimal? IdMensajeroDomicilios {
            get => _IdMensajeroDomicilios;
            set => SetProperty(ref _IdMensajeroDomicilios, value);
        }

        bool? _CompraACredito;
        /// <summary>
        /// Campo no usado en Merlin ERP - DMS
        /// </summary>
        public bool? CompraACredito {
            // Stays null until it is assigned or until StipulateConceptoPago runs with a concept
            // loaded. After that call it holds the concept's credit flag.
            get => _CompraACredito;
            set => SetProperty(ref _CompraACredito, value);
        }

        string _StrIdDocumentoFinal;
        /// <summary>
        /// No se esta usando en las apps de DMS, se debe usar el TemplateId para el formato final
        /// </summary>
        public string StrIdDocumentoFinal {
            get => _StrIdDocumentoFinal;
            set => SetProperty(ref _StrIdDocumentoFinal, value);
        }

        string _IdTransaccionElectronica;
        /// <summary>
        /// Campo no usado en Merlin ERP - DMS
        /// </summary>
        public string IdTransaccionElectronica {
            get => _IdTransaccionElectronica;
            set => SetProperty(ref _IdTransaccionElectronica, value);
        }

        bool _ProcesadoUltimoCosto;
        public bool ProcesadoUltimoCosto {
            get => _ProcesadoUltimoCosto;
            set => SetProperty(ref _ProcesadoUltimoCosto, value);
        }

        /// <summary>
        /// Every single navigation here is marked [Ignore], so it is never stored with the header
        /// and holds only what was assigned. This one feeds the two contract-driven tax flags.
        /// </summary>
        Merlin_Contratos _Merlin_Contratos;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_Contratos Merlin_Contratos {
            get => _Merlin_Contratos;
            set => SetProperty(ref _Merlin_Contratos, value);
        }

        /// <summary>
        /// Merlin_Contratos1 to 4 and Merlin_Contratos31 share the Merlin_Contratos type, but no
        /// getter in this class reads them.
        /// </summary>
        Merlin_Contratos _Merlin_Contratos1;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_Contratos Merlin_Contratos1 {
            get => _Merlin_Contratos1;
            set => SetProperty(ref _Merlin_Contratos1, value);
        }

        Merlin_Contratos _Merlin_Contratos2;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_Contratos Merlin_Contratos2 {
            get => _Merlin_Contratos2;
            set => SetProperty(ref _Merlin_Contratos2, value);
        }

        Merlin_Contratos _Merlin_Contratos3;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_Contratos Merlin_Contratos3 {
            get => _Merlin_Contratos3;
            set => SetProperty(ref _Merlin_Contratos3, value);
        }

        Merlin_Contratos _Merlin_Contratos4;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_Contratos Merlin_Contratos4 {
            get => _Merlin_Contratos4;
            set => SetProperty(ref _Merlin_Contratos4, value);
        }

        Merlin_Geo_Ubicaciones _Merlin_Geo_Ubicaciones;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_Geo_Ubicaciones Merlin_Geo_Ubicaciones {
            get => _Merlin_Geo_Ubicaciones;
            set => SetProperty(ref _Merlin_Geo_Ubicaciones, value);
        }

        Merlin_MovimientoDocumentos_Pedidos_Enc _Merlin_MovimientoDocumentos_Pedidos_Enc;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_MovimientoDocumentos_Pedidos_Enc Merlin_MovimientoDocumentos_Pedidos_Enc {
            get => _Merlin_MovimientoDocumentos_Pedidos_Enc;
            set => SetProperty(ref _Merlin_MovimientoDocumentos_Pedidos_Enc, value);
        }

        /// <summary>
        /// A header can reference two other headers of the same type. Both references start null
        /// and are filled only by assignment.
        /// </summary>
        Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc1;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc1 {
            get => _Merlin_MovimientoDocumentosFacturacion_Enc1;
            set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc1, value);
        }

        Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc2;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc2 {
            get => _Merlin_MovimientoDocumentosFacturacion_Enc2;
            set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc2, value);
        }

        Merlin_NM_Turnos _Merlin_NM_Turnos;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_NM_Turnos Merlin_NM_Turnos {
            get => _Merlin_NM_Turnos;
            set => SetProperty(ref _Merlin_NM_Turnos, value);
        }

        ObservableCollection<Merlin_MovimientosCxC> _Merlin_MovimientosCxC;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_MovimientosCxC> Merlin_MovimientosCxC {
            get => _Merlin_MovimientosCxC;
            set => SetProperty(ref _Merlin_MovimientosCxC, value);
        }

        ObservableCollection<Merlin_BR_Documentos_Mesa> _Merlin_BR_Documentos_Mesa;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_BR_Documentos_Mesa> Merlin_BR_Documentos_Mesa {
            get => _Merlin_BR_Documentos_Mesa;
            set => SetProperty(ref _Merlin_BR_Documentos_Mesa, value);
        }

        ObservableCollection<Merlin_Br_FacturasMesa> _Merlin_Br_FacturasMesa;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Br_FacturasMesa> Merlin_Br_FacturasMesa {
            get => _Merlin_Br_FacturasMesa;
            set => SetProperty(ref _Merlin_Br_FacturasMesa, value);
        }

        Merlin_INV_Bodegas _Merlin_INV_Bodegas;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_INV_Bodegas Merlin_INV_Bodegas {
            get => _Merlin_INV_Bodegas;
            set => SetProperty(ref _Merlin_INV_Bodegas, value);
        }

        Merlin_ListasDescuentos _Merlin_ListasDescuentos;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_ListasDescuentos Merlin_ListasDescuentos {
            get => _Merlin_ListasDescuentos;
            set => SetProperty(ref _Merlin_ListasDescuentos, value);
        }

        Merlin_Ventas_Canales _Merlin_Ventas_Canales;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_Ventas_Canales Merlin_Ventas_Canales {
            get => _Merlin_Ventas_Canales;
            set => SetProperty(ref _Merlin_Ventas_Canales, value);
        }

        EvvaRex_NM_Contratos _EvvaRex_NM_Contratos;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual EvvaRex_NM_Contratos EvvaRex_NM_Contratos {
            get => _EvvaRex_NM_Contratos;
            set => SetProperty(ref _EvvaRex_NM_Contratos, value);
        }

        Merlin_TiposDocumentos _Merlin_TiposDocumentos;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_TiposDocumentos Merlin_TiposDocumentos {
            get => _Merlin_TiposDocumentos;
            set => SetProperty(ref _Merlin_TiposDocumentos, value);
        }

        /// <summary>
        /// Assigning or clearing the module affects seven in-memory values on their next read,
        /// without notifying for them: BitAfectaInventario, DocMgr_TipoConceptoTransaccional,
        /// DocMgr_ModoImpuestosVentasCompras, DocMgr_IgnorarRedondeoMoneda,
        /// BitDocMgr_CalcRetenciones and StrDescripcion. IntIdMovimientoInv is the seventh, and it
        /// changes only while its own field is null. RefreshHeader raises a change for every
        /// property after such a swap.
        /// </summary>
        Merlin_Modulos _Merlin_Modulos;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_Modulos Merlin_Modulos {
            get => _Merlin_Modulos;
            set => SetProperty(ref _Merlin_Modulos, value);
        }

        Merlin_Contratos _Merlin_Contratos31;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_Contratos Merlin_Contratos31 {
            get => _Merlin_Contratos31;
            set => SetProperty(ref _Merlin_Contratos31, value);
        }

        EvvaRex_Terceros_OtrasDirecciones _EvvaRex_Terceros_OtrasDirecciones;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual EvvaRex_Terceros_OtrasDirecciones EvvaRex_Terceros_OtrasDirecciones {
            get => _EvvaRex_Terceros_OtrasDirecciones;
            set => SetProperty(ref _EvvaRex_Terceros_OtrasDirecciones, value);
        }

        Merlin_ParametrosEmpresa _Merlin_ParametrosEmpresa;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_ParametrosEmpresa Merlin_ParametrosEmpresa {
            get => _Merlin_ParametrosEmpresa;
            set => SetProperty(ref _Merlin_ParametrosEmpresa, value);
        }

        /// <summary>
        /// No member of this class reads it. The decimal places come from Merlin_MonedaTransaccion
        /// instead.
        /// </summary>
        Merlin_Monedas _Merlin_Monedas;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_Monedas Merlin_Monedas {
            get => _Merlin_Monedas;
            set => SetProperty(ref _Merlin_Monedas, value);
        }

        /// <summary>
        /// The only currency navigation this class reads, and the source of IntPlazasDecimales
        /// while it is loaded.
        /// </summary>
        Merlin_Monedas _Merlin_MonedaTransaccion;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_Monedas Merlin_MonedaTransaccion {
            get => _Merlin_MonedaTransaccion;
            set => SetProperty(ref _Merlin_MonedaTransaccion, value);
        }

        Merlin_Monedas _Merlin_MonedaLocal;
        /// <summary>
        /// Local currency of the header (IntIdMonedaLocal), as DocumentsBO sets it.
        /// </summary>
        [Ignore]
        public virtual Merlin_Monedas Merlin_MonedaLocal {
            get => _Merlin_MonedaLocal;
            set => SetProperty(ref _Merlin_MonedaLocal, value);
        }

        ObservableCollection<Merlin_ConceptosFacturacion_Costos> _Merlin_ConceptosFacturacion_Costos;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_Costos> Merlin_ConceptosFacturacion_Costos {
            get => _Merlin_ConceptosFacturacion_Costos;
            set => SetProperty(ref _Merlin_ConceptosFacturacion_Costos, value);
        }

        ObservableCollection<Acopio_Recogidas> _Acopio_Recogidas;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Acopio_Recogidas> Acopio_Recogidas {
            get => _Acopio_Recogidas;
            set => SetProperty(ref _Acopio_Recogidas, value);
        }

        ObservableCollection<Acopio_Recogidas> _Acopio_Recogidas1;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Acopio_Recogidas> Acopio_Recogidas1 {
            get => _Acopio_Recogidas1;
            set => SetProperty(ref _Acopio_Recogidas1, value);
        }

        ObservableCollection<Acopio_Recogidas> _Acopio_Recogidas2;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Acopio_Recogidas> Acopio_Recogidas2 {
            get => _Acopio_Recogidas2;
            set => SetProperty(ref _Acopio_Recogidas2, value);
        }

        ObservableCollection<Merlin_BR_Condiciones_x_Pedido> _Merlin_BR_Condiciones_x_Pedido;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_BR_Condiciones_x_Pedido> Merlin_BR_Condiciones_x_Pedido {
            get => _Merlin_BR_Condiciones_x_Pedido;
            set => SetProperty(ref _Merlin_BR_Condiciones_x_Pedido, value);
        }

        ObservableCollection<Merlin_BR_Mesas> _Merlin_BR_Mesas;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_BR_Mesas> Merlin_BR_Mesas {
            get => _Merlin_BR_Mesas;
            set => SetProperty(ref _Merlin_BR_Mesas, value);
        }

        ObservableCollection<Merlin_BR_HistoricoMesa> _Merlin_BR_HistoricoMesa;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_BR_HistoricoMesa> Merlin_BR_HistoricoMesa {
            get => _Merlin_BR_HistoricoMesa;
            set => SetProperty(ref _Merlin_BR_HistoricoMesa, value);
        }

        ObservableCollection<Merlin_Movimientos> _Merlin_Movimientos;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos> Merlin_Movimientos {
            get => _Merlin_Movimientos;
            set => SetProperty(ref _Merlin_Movimientos, value);
        }

        ObservableCollection<Merlin_Movimientos> _Merlin_MovimientosDocCruce;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos> Merlin_MovimientosDocCruce {
            get => _Merlin_MovimientosDocCruce;
            set => SetProperty(ref _Merlin_MovimientosDocCruce, value);
        }

        ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente> _Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente> Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente {
            get => _Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente;
            set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc_CuotasAfectadasCtaCorriente, value);
        }

        ObservableCollection<Merlin_Movimientos_Caja> _Merlin_Movimientos_Caja;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Caja> Merlin_Movimientos_Caja {
            get => _Merlin_Movimientos_Caja;
            set => SetProperty(ref _Merlin_Movimientos_Caja, value);
        }

        ObservableCollection<EvvaRex_Cartera_Saldos> _EvvaRex_Cartera_Saldos;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<EvvaRex_Cartera_Saldos> EvvaRex_Cartera_Saldos {
            get => _EvvaRex_Cartera_Saldos;
            set => SetProperty(ref _EvvaRex_Cartera_Saldos, value);
        }

        ObservableCollection<EvvaRex_CuentaCorriente_Cuotas> _EvvaRex_CuentaCorriente_Cuotas;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<EvvaRex_CuentaCorriente_Cuotas> EvvaRex_CuentaCorriente_Cuotas {
            get => _EvvaRex_CuentaCorriente_Cuotas;
            set => SetProperty(ref _EvvaRex_CuentaCorriente_Cuotas, value);
        }

        ObservableCollection<EvvaRex_Cust_CompraVentaGanado> _EvvaRex_Cust_CompraVentaGanado;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<EvvaRex_Cust_CompraVentaGanado> EvvaRex_Cust_CompraVentaGanado {
            get => _EvvaRex_Cust_CompraVentaGanado;
            set => SetProperty(ref _EvvaRex_Cust_CompraVentaGanado, value);
        }

        /// <summary>
        /// A single record, while Merlin_LotesContabilizados_Detalle below is a collection that the
        /// constructor creates empty.
        /// </summary>
        Merlin_LotesContabilizados _Merlin_LotesContabilizados;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_LotesContabilizados Merlin_LotesContabilizados {
            get => _Merlin_LotesContabilizados;
            set => SetProperty(ref _Merlin_LotesContabilizados, value);
        }

        ObservableCollection<Merlin_LotesContabilizados_Detalle> _Merlin_LotesContabilizados_Detalle;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_LotesContabilizados_Detalle> Merlin_LotesContabilizados_Detalle {
            get => _Merlin_LotesContabilizados_Detalle;
            set => SetProperty(ref _Merlin_LotesContabilizados_Detalle, value);
        }

        Merlin_Movimientos_Caja_CteX_Enc _Merlin_Movimientos_Caja_CteX_Enc;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_Movimientos_Caja_CteX_Enc Merlin_Movimientos_Caja_CteX_Enc {
            get => _Merlin_Movimientos_Caja_CteX_Enc;
            set => SetProperty(ref _Merlin_Movimientos_Caja_CteX_Enc, value);
        }

        ObservableCollection<EvvaRex_Empaques> _EvvaRex_Empaques;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<EvvaRex_Empaques> EvvaRex_Empaques {
            get => _EvvaRex_Empaques;
            set => SetProperty(ref _EvvaRex_Empaques, value);
        }

        Merlin_vehiculos_MaestroVehiculos _Merlin_vehiculos_MaestroVehiculos;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_vehiculos_MaestroVehiculos Merlin_vehiculos_MaestroVehiculos {
            get => _Merlin_vehiculos_MaestroVehiculos;
            set => SetProperty(ref _Merlin_vehiculos_MaestroVehiculos, value);
        }

        ObservableCollection<Merlin_Movimientos_GuiaTpte> _Merlin_Movimientos_GuiaTpte;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_GuiaTpte> Merlin_Movimientos_GuiaTpte {
            get => _Merlin_Movimientos_GuiaTpte;
            set => SetProperty(ref _Merlin_Movimientos_GuiaTpte, value);
        }

        ObservableCollection<Merlin_Movimientos_GuiaTpte> _Merlin_Movimientos_GuiaTpte1;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_GuiaTpte> Merlin_Movimientos_GuiaTpte1 {
            get => _Merlin_Movimientos_GuiaTpte1;
            set => SetProperty(ref _Merlin_Movimientos_GuiaTpte1, value);
        }

        ObservableCollection<Merlin_Movimientos_Novedades_Empaques> _Merlin_Movimientos_Novedades_Empaques;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Novedades_Empaques> Merlin_Movimientos_Novedades_Empaques {
            get => _Merlin_Movimientos_Novedades_Empaques;
            set => SetProperty(ref _Merlin_Movimientos_Novedades_Empaques, value);
        }

        ObservableCollection<EvvaRex_FACE_EventosPorDocumento> _EvvaRex_FACE_EventosPorDocumento;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<EvvaRex_FACE_EventosPorDocumento> EvvaRex_FACE_EventosPorDocumento {
            get => _EvvaRex_FACE_EventosPorDocumento;
            set => SetProperty(ref _EvvaRex_FACE_EventosPorDocumento, value);
        }

        EvvaRex_Gramas_Encabezado _EvvaRex_Gramas_Encabezado;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual EvvaRex_Gramas_Encabezado EvvaRex_Gramas_Encabezado {
            get => _EvvaRex_Gramas_Encabezado;
            set => SetProperty(ref _EvvaRex_Gramas_Encabezado, value);
        }

        EvvaRex_Gramas_Encabezado _EvvaRex_Gramas_Encabezado1;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual EvvaRex_Gramas_Encabezado EvvaRex_Gramas_Encabezado1 {
            get => _EvvaRex_Gramas_Encabezado1;
            set => SetProperty(ref _EvvaRex_Gramas_Encabezado1, value);
        }

        ObservableCollection<Merlin_Inv_HistoricoInventario> _Merlin_Inv_HistoricoInventario;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Inv_HistoricoInventario> Merlin_Inv_HistoricoInventario {
            get => _Merlin_Inv_HistoricoInventario;
            set => SetProperty(ref _Merlin_Inv_HistoricoInventario, value);
        }

        ObservableCollection<Merlin_Movimientos_Novedades> _Merlin_Movimientos_Novedades;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Novedades> Merlin_Movimientos_Novedades {
            get => _Merlin_Movimientos_Novedades;
            set => SetProperty(ref _Merlin_Movimientos_Novedades, value);
        }

        ObservableCollection<EvvaRex_inv_MaestroLotes> _EvvaRex_inv_MaestroLotes;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<EvvaRex_inv_MaestroLotes> EvvaRex_inv_MaestroLotes {
            get => _EvvaRex_inv_MaestroLotes;
            set => SetProperty(ref _EvvaRex_inv_MaestroLotes, value);
        }

        ObservableCollection<Merlin_Movimientos_Novedades_Impuestos> _Merlin_Movimientos_Novedades_Impuestos;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Novedades_Impuestos> Merlin_Movimientos_Novedades_Impuestos {
            get => _Merlin_Movimientos_Novedades_Impuestos;
            set => SetProperty(ref _Merlin_Movimientos_Novedades_Impuestos, value);
        }

        ObservableCollection<Merlin_Movimientos_Otros> _Merlin_Movimientos_Otros;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Otros> Merlin_Movimientos_Otros {
            get => _Merlin_Movimientos_Otros;
            set => SetProperty(ref _Merlin_Movimientos_Otros, value);
        }

        Merlin_Contratos _Merlin_ContratosShipTo;
        /// <summary>
        /// The ship-to third party (NumIdContratoShipTo), loaded with the header.
        /// </summary>
        [Ignore]
        public virtual Merlin_Contratos Merlin_ContratosShipTo { get => _Merlin_ContratosShipTo; set => SetProperty(ref _Merlin_ContratosShipTo, value); }

        Merlin_Contratos _Merlin_Contratos_Vendedor;
        /// <summary>
        /// The salesperson (NumIdTerceroVendedor), loaded with the header.
        /// </summary>
        [Ignore]
        public virtual Merlin_Contratos Merlin_Contratos_Vendedor { get => _Merlin_Contratos_Vendedor; set => SetProperty(ref _Merlin_Contratos_Vendedor, value); }

        Merlin_ParametrosEmpresa_CentrosDeCosto _Merlin_ParametrosEmpresa_CentrosDeCosto;
        /// <summary>
        /// The document's cost center, loaded with the header by the document repository (040).
        /// </summary>
        [Ignore]
        public virtual Merlin_ParametrosEmpresa_CentrosDeCosto Merlin_ParametrosEmpresa_CentrosDeCosto { get => _Merlin_ParametrosEmpresa_CentrosDeCosto; set => SetProperty(ref _Merlin_ParametrosEmpresa_CentrosDeCosto, value); }

        EvvaRex_IncoTerms _EvvaRex_IncoTerms;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual EvvaRex_IncoTerms EvvaRex_IncoTerms {
            get => _EvvaRex_IncoTerms;
            set => SetProperty(ref _EvvaRex_IncoTerms, value);
        }

        ObservableCollection<EvvaRex_Pedidos_OrdenesFijas> _EvvaRex_Pedidos_OrdenesFijas;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<EvvaRex_Pedidos_OrdenesFijas> EvvaRex_Pedidos_OrdenesFijas {
            get => _EvvaRex_Pedidos_OrdenesFijas;
            set => SetProperty(ref _EvvaRex_Pedidos_OrdenesFijas, value);
        }

        Merlin_Contratos_ShippingInfo _Merlin_Contratos_ShippingInfo;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_Contratos_ShippingInfo Merlin_Contratos_ShippingInfo {
            get => _Merlin_Contratos_ShippingInfo;
            set => SetProperty(ref _Merlin_Contratos_ShippingInfo, value);
        }

        ObservableCollection<EvvaRex_PresupuestosControlEjecucion> _EvvaRex_PresupuestosControlEjecucion;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<EvvaRex_PresupuestosControlEjecucion> EvvaRex_PresupuestosControlEjecucion {
            get => _EvvaRex_PresupuestosControlEjecucion;
            set => SetProperty(ref _EvvaRex_PresupuestosControlEjecucion, value);
        }

        Merlin_ListasPrecios _Merlin_ListasPrecios;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_ListasPrecios Merlin_ListasPrecios {
            get => _Merlin_ListasPrecios;
            set => SetProperty(ref _Merlin_ListasPrecios, value);
        }

        ObservableCollection<Merlin_Movimientos_Produccion> _Merlin_Movimientos_Produccion;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Produccion> Merlin_Movimientos_Produccion {
            get => _Merlin_Movimientos_Produccion;
            set => SetProperty(ref _Merlin_Movimientos_Produccion, value);
        }

        Merlin_ProyectosDelCliente _Merlin_ProyectosDelCliente;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_ProyectosDelCliente Merlin_ProyectosDelCliente {
            get => _Merlin_ProyectosDelCliente;
            set => SetProperty(ref _Merlin_ProyectosDelCliente, value);
        }

        Merlin_ConceptosTransaccionales _Merlin_ConceptosTransaccionales;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_ConceptosTransaccionales Merlin_ConceptosTransaccionales {
            get => _Merlin_ConceptosTransaccionales;
            set => SetProperty(ref _Merlin_ConceptosTransaccionales, value);
        }

        ObservableCollection<Merlin_Citas_Encabezado> _Merlin_Citas_Encabezado;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Citas_Encabezado> Merlin_Citas_Encabezado {
            get => _Merlin_Citas_Encabezado;
            set => SetProperty(ref _Merlin_Citas_Encabezado, value);
        }

        ObservableCollection<Merlin_Citas_Encabezado> _Merlin_Citas_Encabezado1;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Citas_Encabezado> Merlin_Citas_Encabezado1 {
            get => _Merlin_Citas_Encabezado1;
            set => SetProperty(ref _Merlin_Citas_Encabezado1, value);
        }

        EvvaRex_Salud_RIPS_Remision _EvvaRex_Salud_RIPS_Remision;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual EvvaRex_Salud_RIPS_Remision EvvaRex_Salud_RIPS_Remision {
            get => _EvvaRex_Salud_RIPS_Remision;
            set => SetProperty(ref _EvvaRex_Salud_RIPS_Remision, value);
        }

        ObservableCollection<Merlin_Movimientos_Seriales> _Merlin_Movimientos_Seriales;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Seriales> Merlin_Movimientos_Seriales {
            get => _Merlin_Movimientos_Seriales;
            set => SetProperty(ref _Merlin_Movimientos_Seriales, value);
        }

        ObservableCollection<CertificadosPorDocumento> _CertificadosPorDocumento;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<CertificadosPorDocumento> CertificadosPorDocumento {
            get => _CertificadosPorDocumento;
            set => SetProperty(ref _CertificadosPorDocumento, value);
        }

        ObservableCollection<CertificadosPorDocumento> _CertificadosPorDocumento1;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<CertificadosPorDocumento> CertificadosPorDocumento1 {
            get => _CertificadosPorDocumento1;
            set => SetProperty(ref _CertificadosPorDocumento1, value);
        }

        ObservableCollection<DocumentosConSaldoEnCartera> _Merlin_MovimientoDocumentosFacturacion_Enc_Docs_x_Recaudar;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<DocumentosConSaldoEnCartera> Merlin_MovimientoDocumentosFacturacion_Enc_Docs_x_Recaudar {
            get => _Merlin_MovimientoDocumentosFacturacion_Enc_Docs_x_Recaudar;
            set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc_Docs_x_Recaudar, value);
        }

        Merlin_ParametrosEmpresa_UnidadesDeNegocio _Merlin_ParametrosEmpresa_UnidadesDeNegocio;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_ParametrosEmpresa_UnidadesDeNegocio Merlin_ParametrosEmpresa_UnidadesDeNegocio {
            get => _Merlin_ParametrosEmpresa_UnidadesDeNegocio;
            set => SetProperty(ref _Merlin_ParametrosEmpresa_UnidadesDeNegocio, value);
        }

        EvvaRex_DetallePlanillaCarga _EvvaRex_DetallePlanillaCarga;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual EvvaRex_DetallePlanillaCarga EvvaRex_DetallePlanillaCarga {
            get => _EvvaRex_DetallePlanillaCarga;
            set => SetProperty(ref _EvvaRex_DetallePlanillaCarga, value);
        }

        Merlin_Ciclos _Merlin_Ciclos;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual Merlin_Ciclos Merlin_Ciclos {
            get => _Merlin_Ciclos;
            set => SetProperty(ref _Merlin_Ciclos, value);
        }

        ObservableCollection<EvvaRex_inv_MovimientoLote> _EvvaRex_inv_MovimientoLote;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<EvvaRex_inv_MovimientoLote> EvvaRex_inv_MovimientoLote {
            get => _EvvaRex_inv_MovimientoLote;
            set => SetProperty(ref _EvvaRex_inv_MovimientoLote, value);
        }

        ObservableCollection<Merlin_Movimientos_Pedidos_Metricas> _Merlin_Movimientos_Pedidos_Metricas;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Pedidos_Metricas> Merlin_Movimientos_Pedidos_Metricas {
            get => _Merlin_Movimientos_Pedidos_Metricas;
            set => SetProperty(ref _Merlin_Movimientos_Pedidos_Metricas, value);
        }

        ObservableCollection<EvvaRex_DocumentosReferenciados> _EvvaRex_DocumentosReferenciados;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<EvvaRex_DocumentosReferenciados> EvvaRex_DocumentosReferenciados {
            get => _EvvaRex_DocumentosReferenciados;
            set => SetProperty(ref _EvvaRex_DocumentosReferenciados, value);
        }

        ObservableCollection<EvvaRex_DocumentosReferenciados> _EvvaRex_DocumentosReferenciados1;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<EvvaRex_DocumentosReferenciados> EvvaRex_DocumentosReferenciados1 {
            get => _EvvaRex_DocumentosReferenciados1;
            set => SetProperty(ref _EvvaRex_DocumentosReferenciados1, value);
        }

        ObservableCollection<EvvaRex_Contabilidad_Detalle> _EvvaRex_Contabilidad_Detalle;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<EvvaRex_Contabilidad_Detalle> EvvaRex_Contabilidad_Detalle {
            get => _EvvaRex_Contabilidad_Detalle;
            set => SetProperty(ref _EvvaRex_Contabilidad_Detalle, value);
        }

        ObservableCollection<EvvaRex_Salud_FevRips_Envio> _EvvaRex_Salud_FevRips_Envio;
        /// <summary>
        /// Dependent table
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<EvvaRex_Salud_FevRips_Envio> EvvaRex_Salud_FevRips_Envio {
            get => _EvvaRex_Salud_FevRips_Envio;
            set => SetProperty(ref _EvvaRex_Salud_FevRips_Envio, value);
        }

        /// <summary>
        /// Diagnostics and MovimientosContables are plain auto-properties, so replacing either list
        /// raises no change notification.
        /// </summary>
        [Ignore]
        public List<AgentDiagnostic> Diagnostics { get; set; }
        [Ignore]
        public List<IMovimientoContable> MovimientosContables { get; set; }

        #region IEtiquetable

        [Ignore]
        public object TagIdEntidad
        {
            get
            {
                // The ! only affects nullable analysis. An unset StrIdDocumento still comes back
                // as a null object here.
                return StrIdDocumento!;
            }
        }

        /// <summary>
        /// An auto-property like Tags and LockQueryTags, so assigning it raises no change
        /// notification.
        /// </summary>
        [Ignore]
        public List<EvvaRexTagsGroups> FiltroGrupo { get; set; }


        [Ignore]
        public string ClassName
        {
            get
            {
                // nameof gives the bare class name without its namespace, the same text as the
                // TableName constant further down. Renaming the class changes the value reported
                // here.
                return nameof(Merlin_MovimientoDocumentosFacturacion_Enc);
            }
        }

        [Ignore]
        public string KeyName
        {
            get
            {
                // Follows a rename of StrIdDocumento automatically through nameof, and names the
                // same member that TagIdEntidad and DescripcionEntidad read.
                return nameof(StrIdDocumento);
            }
        }

        [Ignore]
        public int TagTipoEntidad
        {
            get
            {
                // The number is the value of the TipoEntidadEtiquetable member named after this
                // class. If that enum member's value changes, the number reported here changes
                // with it.
                return (int)TipoEntidadEtiquetable.Merlin_MovimientoDocumentosFacturacion_Enc; //DOCUMENTOS DE VENTAS
            }
        }
        [Ignore]
        public string DescripcionEntidad
        {
            get
            {
                // Same value as TagIdEntidad but typed as string, so an unset document id shows as
                // null here as well.
                return this.StrIdDocumento;
            }
        }

        /// <summary>
        /// A fixed label that does not depend on the document's data.
        /// </summary>
        [Ignore]
        public string Titulo => "Etiquetas por documento";

        [Ignore]
        public bool LockQueryTags { get; set; }
        [Ignore]
        public List<EvvaRex_Tags>? Tags { get; set; }

        /// <summary>
        /// Unlike Tags, this list notifies through SetProperty when it is replaced. Changes inside
        /// the collection rely on the collection's own events.
        /// </summary>
        ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas>? _Etiquetas;

        [Ignore]
        public ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas>? Etiquetas
        {
            get => _Etiquetas;
            set => SetProperty(ref _Etiquetas, value);
        }

        /// <summary>
        /// Expression-bodied, so each read builds a new collection of eight groups. Changes made to
        /// a returned collection are lost on the next read, and two reads never return the same
        /// instance. All eight groups forbid user additions. Five use "=" with an expected count of
        /// 1, one uses "&lt;=" with 1, and two use "+" with 0.
        /// </summary>
        [Ignore]
        public ObservableCollection<EvvaRex_GrupoTag> TagGrupos => new ObservableCollection<EvvaRex_GrupoTag>()
            {
                new EvvaRex_GrupoTag() { IdGrupoTag = 10, CanUserAddNew = false, NombreGrupoTag = "FACE Tipo Documento Electronico", CantidadEsperada = 1, Multiplicidad = "<=", },
                new EvvaRex_GrupoTag() { IdGrupoTag = 13, CanUserAddNew = false, NombreGrupoTag = "FACE Concepto notas credito", CantidadEsperada = 1, Multiplicidad = "=", },
                new EvvaRex_GrupoTag() { IdGrupoTag = 14, CanUserAddNew = false, NombreGrupoTag = "FACE Concepto nota debito", CantidadEsperada = 1, Multiplicidad = "=", },
                new EvvaRex_GrupoTag() { IdGrupoTag = 17, CanUserAddNew = false, NombreGrupoTag = "FACE Incoterms", CantidadEsperada = 0, Multiplicidad = "+", },
                new EvvaRex_GrupoTag() { IdGrupoTag = 33, CanUserAddNew = false, NombreGrupoTag = "FACE Tipo Operacion Factura", CantidadEsperada = 1, Multiplicidad = "=", },
                new EvvaRex_GrupoTag() { IdGrupoTag = 38, CanUserAddNew = false, NombreGrupoTag = "FACE_TipoOperacion Nota Crédito", CantidadEsperada = 1, Multiplicidad = "=", },
                new EvvaRex_GrupoTag() { IdGrupoTag = 39, CanUserAddNew = false, NombreGrupoTag = "FACE_TipoOperacion Nota Debito", CantidadEsperada = 1, Multiplicidad = "=", },
                new EvvaRex_GrupoTag() { IdGrupoTag = 40, CanUserAddNew = false, NombreGrupoTag = "Terminos de Pago", CantidadEsperada = 0, Multiplicidad = "+", },
            };
        #endregion

        #region Added members

        /// <summary>
        /// Whether the document applies the AT treatment; null when not stated.
        /// </summary>
        [Ignore]
        public bool? Aplica_AT { get => _Aplica_AT; set => SetProperty(ref _Aplica_AT, value); }
        /// <summary>
        /// Backing field declared after its property, as everywhere in this region. The declaration
        /// order has no effect on behaviour.
        /// </summary>
        bool? _Aplica_AT;

        /// <summary>
        /// Reference price-list tag taken from the third party (Merlin_Contratos.Benchmark).
        /// </summary>
        [Ignore]
        public string Benchmark { get => _Benchmark; set => SetProperty(ref _Benchmark, value); }
        /// <summary>
        /// In memory only. This class does not copy it from Merlin_Contratos, so it stays null
        /// until a caller assigns it.
        /// </summary>
        string _Benchmark;

        [Ignore]
        public decimal PrecioBenchmark { get => _PrecioBenchmark; set => SetProperty(ref _PrecioBenchmark, value); }
        /// <summary>
        /// Defaults to 0. Nothing here ties it to Benchmark or to a price list.
        /// </summary>
        decimal _PrecioBenchmark;

        /// <summary>
        /// Status text of the third party shown on the header.
        /// </summary>
        [Ignore]
        public string StrEstadoTercero { get => _StrEstadoTercero; set => SetProperty(ref _StrEstadoTercero, value); }
        /// <summary>
        /// Display text only. It is not derived from Merlin_Contratos here.
        /// </summary>
        string _StrEstadoTercero;

        /// <summary>
        /// The treasury document is applied (crossed against its documents).
        /// </summary>
        public bool BitAplica { get => _BitAplica; set => SetProperty(ref _BitAplica, value); }
        /// <summary>
        /// From this member through StrEstado, nothing carries [Ignore], so these are mapped as
        /// columns. The four members before them stay in memory only.
        /// </summary>
        bool _BitAplica;

        public bool BitDiferidoRegistrado { get => _BitDiferidoRegistrado; set => SetProperty(ref _BitDiferidoRegistrado, value); }
        bool _BitDiferidoRegistrado;

        public bool BitReversion { get => _BitReversion; set => SetProperty(ref _BitReversion, value); }
        bool _BitReversion;

        /// <summary>
        /// Code of the print/accounting format of the document (for example "19C", "19M", "17M", "20M").
        /// </summary>
        public string CodFormatoDocumento { get => _CodFormatoDocumento; set => SetProperty(ref _CodFormatoDocumento, value); }
        /// <summary>
        /// Free text. No check against the codes in the summary is made here.
        /// </summary>
        string _CodFormatoDocumento;

        /// <summary>
        /// Supplier's own document number of an imported purchase.
        /// </summary>
        public string ExternalDocSupplier { get => _ExternalDocSupplier; set => SetProperty(ref _ExternalDocSupplier, value); }
        string _ExternalDocSupplier;

        public DateTime? FechaEmision { get => _FechaEmision; set => SetProperty(ref _FechaEmision, value); }
        DateTime? _FechaEmision;

        public DateTime? FechaPublicacion { get => _FechaPublicacion; set => SetProperty(ref _FechaPublicacion, value); }
        DateTime? _FechaPublicacion;

        /// <summary>
        /// Cost center (Merlin_ParametrosEmpresa_CentrosDeCosto) of the document.
        /// </summary>
        public int? IntIdCentroCosto { get => _IntIdCentroCosto; set => SetProperty(ref _IntIdCentroCosto, value); }
        int? _IntIdCentroCosto;

        public int? IntIdFormaPago { get => _IntIdFormaPago; set => SetProperty(ref _IntIdFormaPago, value); }
        int? _IntIdFormaPago;

        /// <summary>
        /// Selects the tax sources collected for the document (1, 2 or 3).
        /// </summary>
        public int MovementCondition { get => _MovementCondition; set => SetProperty(ref _MovementCondition, value); }
        /// <summary>
        /// Stored as an int without a range check. Values other than the three the summary lists
        /// are kept exactly as given.
        /// </summary>
        int _MovementCondition;

        public decimal NumHoraGenerada { get => _NumHoraGenerada; set => SetProperty(ref _NumHoraGenerada, value); }
        decimal _NumHoraGenerada;

        public decimal NumIdDocumentoNIIF { get => _NumIdDocumentoNIIF; set => SetProperty(ref _NumIdDocumentoNIIF, value); }
        decimal _NumIdDocumentoNIIF;

        public decimal? NumTransaccionPadreId { get => _NumTransaccionPadreId; set => SetProperty(ref _NumTransaccionPadreId, value); }
        decimal? _NumTransaccionPadreId;

        /// <summary>
        /// Amount paid with the payment methods.
        /// </summary>
        public decimal NumValorPago { get => _NumValorPago; set => SetProperty(ref _NumValorPago, value); }
        /// <summary>
        /// The three payment amounts are independent stored values. This class never computes
        /// NumValorPendiente or NumValorCambio from NumValorPago and the totals, so whoever sets
        /// one must set the others to match.
        /// </summary>
        decimal _NumValorPago;

        /// <summary>
        /// Amount still to be paid.
        /// </summary>
        public decimal NumValorPendiente { get => _NumValorPendiente; set => SetProperty(ref _NumValorPendiente, value); }
        /// <summary>
        /// GetValorPorPagarDocumento returns this value directly, so its answer is only as current
        /// as the last assignment here.
        /// </summary>
        decimal _NumValorPendiente;

        /// <summary>
        /// Change given back when the payment exceeds the total.
        /// </summary>
        public decimal NumValorCambio { get => _NumValorCambio; set => SetProperty(ref _NumValorCambio, value); }
        decimal _NumValorCambio;

        public string PackageIdentifier { get => _PackageIdentifier; set => SetProperty(ref _PackageIdentifier, value); }
        string _PackageIdentifier;

        public string StrEstado { get => _StrEstado; set => SetProperty(ref _StrEstado, value); }
        string _StrEstado;

        /// <summary>
        /// Amount of the document that remains payable.
        /// </summary>
        public decimal GetValorPorPagarDocumento() => NumValorPendiente;

        /// <summary>
        /// Raises change notification for the fields queued with AddToRefreshList and empties the
        /// queue.
        /// </summary>
        public void RefreshFields()
        {
            // Iterates a copy of the queue, so notification handlers can change FieldsToRefresh
            // while the loop is still running.
            foreach (var field in FieldsToRefresh.ToList())
                OnPropertyChanged(field);
            // Runs after the loop. A name queued while notifications were being raised is removed
            // here without a notification of its own.
            FieldsToRefresh.Clear();
        }

        /// <summary>
        /// Raises change notification for every property of the header.
        /// </summary>
        public void RefreshHeader() => OnPropertyChanged(string.Empty);
        #endregion
    
        /// <summary>
        /// In-memory data of the header, such as the base document it was made from.
        /// </summary>
        [Ignore]
        public MovimientoAuxiliar MovimientoAuxiliar { get; set; }
    
        /// <summary>
        /// Settles the payment terms of a purchase from its transactional concept: a credit
        /// concept makes it a credit purchase, any other concept a cash one. Without a loaded
        /// concept the terms are left as they are.
        /// </summary>
        public System.Threading.Tasks.Task StipulateConceptoPago()
        {
            // Synchronous check. With a concept loaded, its BitTransaccionCredito overwrites any
            // earlier CompraACredito, even one a caller set by hand. With no concept loaded,
            // CompraACredito keeps its current value, which may be null.
            if (Merlin_ConceptosTransaccionales != null)
                CompraACredito = Merlin_ConceptosTransaccionales.BitTransaccionCredito;
            // All the work is already done at this point. The completed task lets callers await
            // this step like the other async steps, and awaiting it never yields.
            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>
        /// The stored row of the record through the data context the header is bound to
        /// (Context), as the print data reads it after a confirmation.
        /// </summary>
        public System.Threading.Tasks.Task<T> GetDataAsync<T>(T registro) where T : class => DataWriter.GetDataAsync(registro);

        /// <summary>
        /// Explicit implementation, so UpdateAsync can only be called through an IDataWriter
        /// reference, not on the header type. Like GetDataAsync, it forwards to the bound Context
        /// and returns that writer's result.
        /// </summary>
        System.Threading.Tasks.Task<bool> IDataWriter.UpdateAsync<T>(T registro) => DataWriter.UpdateAsync(registro);

        /// <summary>
        /// Resolved on every call, with no caching. If Context is null or does not implement
        /// IDataWriter, the exception is thrown while the call is being made, before any task
        /// exists, so it surfaces at the call site and not when a task is awaited.
        /// </summary>
        IDataWriter DataWriter => Context as IDataWriter
            ?? throw new InvalidOperationException("The header is bound to no data context (Context).");

        // Currency data of the electronic invoice; in memory only.
        [Ignore] public string StrAbreviaturaMonedaLocal { get; set; } = string.Empty;
        /// <summary>
        /// Both abbreviations start as empty strings, not null. The local-currency amount below
        /// starts at 0 and is not computed here.
        /// </summary>
        [Ignore] public string StrAbreviaturaMonedaExtranjera { get; set; } = string.Empty;
        [Ignore] public decimal NumValorFacturaMonedaLocal { get; set; }
        /// <summary>
        /// Null until set, and the getter then falls back to IntIdmoneda. Example: with IntIdmoneda
        /// 2 and nothing set, the getter returns 2. After setting 5 it returns 5 whatever
        /// IntIdmoneda later becomes. The setter bypasses SetProperty, so it raises no
        /// notification, and since it takes an int the fallback cannot be restored through the
        /// property.
        /// </summary>
        int? _IntIdMonedaConvertida;
        /// <summary>Currency the document is reported in: the document's own unless converted.</summary>
        [Ignore] public int IntIdMonedaConvertida { get => _IntIdMonedaConvertida ?? IntIdmoneda; set => _IntIdMonedaConvertida = value; }
        /// <summary>The table of the document headers, for the SQL that names it.</summary>
        public const string TableName = "Merlin_MovimientoDocumentosFacturacion_Enc";

        /// <summary>
        /// The movement and the settlement the document bills, by which the electronic invoice's
        /// period is looked up (FaceFuncsGen.GetPeriodType). Read only; not written back.
        /// </summary>
        [Ignore] public decimal? NumIdMovimiento { get; set; }
        /// <summary>
        /// NumIdMovimiento and NumIdLiquidacion are plain auto-properties. They start null, raise
        /// no notification, and are not filled by any member of this class.
        /// </summary>
        [Ignore] public decimal? NumIdLiquidacion { get; set; }
    }
}
