using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// A purchase read from an Excel sheet (EngineFuncs.CompraExcel, ValidarCompraExcel, CompraExcelCampos, FuncionesLocales, CrearImportacion, CrearClasificacion, ImportExcel, DocReferenciaCompras): its header, its lines and
    /// the engine document created from it. The pending imports are kept as JSON between sessions.
    /// </summary>
    public class ImportCompraExcel : BaseModel
    {
        public ImportComprasExcelHeader Header { get; set; } = new ImportComprasExcelHeader();
        public AsyncObservableCollection<ImportComprasExcelDetail> Detail { get; set; }
        public object Document { get; set; }
        public string Nombre { get; set; }
        public string RutaArchivoImportado { get; set; }
    }

    /// <summary>
    /// The purchase's header: the ids the document is made with, and the codes or names of the sheet
    /// that the ids are looked up from when missing.
    /// </summary>
    public class ImportComprasExcelHeader : BaseModel
    {
        public string ImportId { get; set; }
        public string StrIdDocumento { get; set; }
        public Modules Modulo { get; set; }
        public decimal? IdProveedor { get; set; }
        public string NitProveedor { get; set; }
        public Merlin_Contratos Tercero { get; set; }
        public string DocReferenciaCompras { get; set; }
        public DateTime FechaCompra { get; set; }
        public DateTime FechaVence { get; set; }
        public int PlazoPagoEnDias { get; set; }
        public string Detalle { get; set; }
        public int? IntIdSucursal { get; set; }
        public string CodigoSucursal { get; set; }
        public int? IdBOdega { get; set; }
        /// <summary>The same warehouse as IdBOdega, as the lookup by code names it.</summary>
        public int? IdBodega { get => IdBOdega; set => IdBOdega = value; }
        public string CodigoBodega { get; set; }
        public int? IdMovInventario { get; set; }
        public int? CodigoMedioDePago { get; set; }
        public string NombreMedioDePago { get; set; }
        public int? CodigoSerie { get; set; }
        public string NombreSerie { get; set; }
        public int? IdCaja { get; set; }
        public string NombreCaja { get; set; }
        public int? ListaPrecios { get; set; }
        public string NombreListaPrecios { get; set; }
        public int IdGrupoEtiquetas1 { get; set; }
        public int IdGrupoEtiquetas2 { get; set; }
        public int IdGrupoEtiquetas3 { get; set; }
        public int IdGrupoEtiquetas4 { get; set; }
        public int IdGrupoEtiquetas5 { get; set; }
        public string NombreEtiqueta1 { get; set; }
        public string NombreEtiqueta2 { get; set; }
        public string NombreEtiqueta3 { get; set; }
        public string NombreEtiqueta4 { get; set; }
        public string NombreEtiqueta5 { get; set; }
    }

    /// <summary>
    /// One line of the sheet: the item as named by class, line and group, and what is bought of it.
    /// The ids are found or created by the import.
    /// </summary>
    public class ImportComprasExcelDetail : BaseModel
    {
        public int Sec { get; set; }
        public decimal Iditem { get; set; }
        public string NombreItem { get; set; }
        public string NombreItemFinal { get; set; }
        public string Clase { get; set; }
        public decimal IdClase { get; set; }
        public string Linea { get; set; }
        public decimal IdLinea { get; set; }
        public string Grupo { get; set; }
        public decimal IdGrupo { get; set; }
        public string UnidadMedida { get; set; }
        public int IntIdUm { get; set; }
        public string CodigoBarras { get; set; }
        public bool AgregarCodigoBarrasAItemEncontrado { get; set; }
        public string Referencia { get; set; }
        public string Inventariable { get; set; }
        public decimal IdImpuesto { get; set; }
        public string ImpuestoIncluido { get; set; }
        public decimal Cantidad { get; set; }
        public decimal PrecioCompra { get; set; }
        public decimal PrecioVenta { get; set; }
        public int? ListaPrecios { get; set; }
        public string Etiqueta1 { get; set; }
        public string Etiqueta2 { get; set; }
        public string Etiqueta3 { get; set; }
        public string Etiqueta4 { get; set; }
        public string Etiqueta5 { get; set; }
        public int IdEtiqueta1 { get; set; }
        public int IdEtiqueta2 { get; set; }
        public int IdEtiqueta3 { get; set; }
        public int IdEtiqueta4 { get; set; }
        public int IdEtiqueta5 { get; set; }
        public int IdGrupoTag1 { get; set; }
        public int IdGrupoTag2 { get; set; }
        public int IdGrupoTag3 { get; set; }
        public int IdGrupoTag4 { get; set; }
        public int IdGrupoTag5 { get; set; }
        /// <summary>The tags as the item's group names read them: the same values as Etiqueta1-5.</summary>
        public string Tag { get => Etiqueta1; set => Etiqueta1 = value; }
        public string Tag2 { get => Etiqueta2; set => Etiqueta2 = value; }
        public string Tag3 { get => Etiqueta3; set => Etiqueta3 = value; }
        public string Tag4 { get => Etiqueta4; set => Etiqueta4 = value; }
        public string Tag5 { get => Etiqueta5; set => Etiqueta5 = value; }
    }
}
