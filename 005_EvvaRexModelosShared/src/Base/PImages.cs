/*
 * Holds string constants only: each is a relative pack URI naming an image resource, and nothing
 * here loads, lists or checks them. Several constants point to the same file under different
 * names. Replacing that one resource file changes the picture for every constant that points to
 * it. Editing a constant's string moves only that one name to another file, and the others keep
 * the old picture.
 */
namespace EvvaRex.Modelos.Shared.Base
{
    /// <summary>
    /// Rutas de las imágenes que están en el proyecto 
    /// EvvaRex.Recursos.Imagenes y que se usan en el proyecto
    /// EvvaRex.Recursos.Styles. Las imágenes de los botones
    /// de la aplicación(imágenes pequeñas) se escriben en los
    /// estilos de botones que están en el xaml ButtonStyles.xaml
    /// </summary>
    public static class PImages
    {
        /// <summary>
        /// Each value uses the relative pack URI form "/Assembly;component/path". The assembly name
        /// comes before the semicolon, followed by the image's resource path inside that assembly.
        /// Every entry uses EvvaRex.Recursos.Imagenes except PN_IMG_Abrir at the end, which points
        /// into EvvaRex.Recursos.Styles. File names must match the embedded resource exactly,
        /// including spaces, hyphens and suffixes such as "-WF". A wrong path still compiles and
        /// only fails when the image is loaded. Each string is const, so it is copied into calling
        /// assemblies at build time, and a changed path reaches them only after they are rebuilt.
        /// </summary>
        public const string IMG_Confirmar = @"/EvvaRex.Recursos.Imagenes;component/Resources/Document-Check.png";
        public const string IMG_Salir = @"/EvvaRex.Recursos.Imagenes;component/Resources/Logout.png";
        /// <summary>
        /// The spaces around the hyphen in "Navigation down - 01.png" are part of the resource name
        /// and appear unescaped in the string. The matching collapse image,
        /// IMG_CerrarContraerArrib, spells its word as "Up" with a capital letter, so the two
        /// strings cannot be built from one pattern.
        /// </summary>
        public const string IMG_AbrirExpandirAbajo = @"/EvvaRex.Recursos.Imagenes;component/Resources/Navigation down - 01.png";
        /// <summary>
        /// Warning Message.png is its own file, apart from Warning-WF.png used by IMG_Advertencia
        /// and Warning -WF.png used by IMG_Error further down, so these three warning constants
        /// show three different pictures.
        /// </summary>
        public const string IMG_AdvertenciaPeq = @"/EvvaRex.Recursos.Imagenes;component/Resources/Warning Message.png";
        public const string IMG_AerolineaAvion = @"/EvvaRex.Recursos.Imagenes;component/Resources/Aeroplane.png";
        /// <summary>
        /// Certificate.png is also the target of IMG_Certificado below. Both names therefore show
        /// the same picture, and replacing that file changes both of them at once.
        /// </summary>
        public const string IMG_Agencia = @"/EvvaRex.Recursos.Imagenes;component/Resources/Certificate.png";
        /// <summary>
        /// Search-End.png is a separate file from Search.png, which IMG_BuscarBusqueda uses, and
        /// from buscar.png, which IMG_Buscar uses. The three search constants are not
        /// interchangeable.
        /// </summary>
        public const string IMG_BuscarMas = @"/EvvaRex.Recursos.Imagenes;component/Resources/Search-End.png";
        public const string IMG_Agregar = @"/EvvaRex.Recursos.Imagenes;component/Resources/Add.png";
        /// <summary>
        /// User-Add.png differs from UserAdd-WF.png, which IMG_UserAdd uses near the end of the
        /// class. The hyphen and the -WF suffix are what tell the two files apart.
        /// </summary>
        public const string IMG_AgregarTercero = @"/EvvaRex.Recursos.Imagenes;component/Resources/User-Add.png";
        public const string IMG_AnclaPuerto = @"/EvvaRex.Recursos.Imagenes;component/Resources/Anchor-01.png";
        public const string IMG_ArchivoArchivar = @"/EvvaRex.Recursos.Imagenes;component/Resources/Documents.png";
        public const string IMG_Ayuda= @"/EvvaRex.Recursos.Imagenes;component/Resources/Help.png";
        public const string IMG_BalanzaPesoPesar = @"/EvvaRex.Recursos.Imagenes;component/Resources/Balance-04.png";
        public const string IMG_BebidaTragoBotella = @"/EvvaRex.Recursos.Imagenes;component/Resources/Beverage-Alcohol.png";
        /// <summary>
        /// Industry - 01.png is shared with IMG_BodegaEdificioFabricaInventario, so the two
        /// constants hold the same string value.
        /// </summary>
        public const string IMG_BodegaEdificioFabrica = @"/EvvaRex.Recursos.Imagenes;component/Resources/Industry - 01.png";
        /// <summary>
        /// Junk.png is one of three delete-style images. IMG_BorrarEliminar points to Delete.png
        /// and IMG_Delete points to Delete-WF.png, each a separate resource.
        /// </summary>
        public const string IMG_BorrarEliminarDescartar = @"/EvvaRex.Recursos.Imagenes;component/Resources/Junk.png";
        public const string IMG_BuscarBusqueda = @"/EvvaRex.Recursos.Imagenes;component/Resources/Search.png";
        public const string IMG_BuscarFecha = @"/EvvaRex.Recursos.Imagenes;component/Resources/Search Time.png";
        public const string IMG_CalendarioFavorito = @"/EvvaRex.Recursos.Imagenes;component/Resources/Calendar Favourite.png";
        public const string IMG_CambiarModificarEditar = @"/EvvaRex.Recursos.Imagenes;component/Resources/Edit.png";
        public const string IMG_Cancelar = @"/EvvaRex.Recursos.Imagenes;component/Resources/Cancel.png";
        public const string IMG_CantidadContarAbaco = @"/EvvaRex.Recursos.Imagenes;component/Resources/Abacus.png";
        public const string IMG_Cerrar = @"/EvvaRex.Recursos.Imagenes;component/Resources/Close.png";
        public const string IMG_CerrarContraerArrib = @"/EvvaRex.Recursos.Imagenes;component/Resources/Navigation Up - 01.png";
        public const string IMG_Certificado = @"/EvvaRex.Recursos.Imagenes;component/Resources/Certificate.png";
        /// <summary>
        /// Agreement-01.png is also used by IMG_ContratoAcuerdoAgreement further down, so the two
        /// constants are equal strings.
        /// </summary>
        public const string IMG_CertificadoAcuerdo = @"/EvvaRex.Recursos.Imagenes;component/Resources/Agreement-01.png";
        public const string IMG_ChequearVerificar = @"/EvvaRex.Recursos.Imagenes;component/Resources/Double check.png";
        public const string IMG_ClaseItem= @"/EvvaRex.Recursos.Imagenes;component/Resources/ItemClase.png";
        /// <summary>
        /// BusinessMan.png is shared with IMG_Proveedor, so customers and suppliers show the same
        /// picture unless one of the strings is pointed at another file.
        /// </summary>
        public const string IMG_Cliente = @"/EvvaRex.Recursos.Imagenes;component/Resources/BusinessMan.png";
        public const string IMG_ConceptoTransaccional = @"/EvvaRex.Recursos.Imagenes;component/Resources/Transaction-Fee.png";
        public const string IMG_Conductor = @"/EvvaRex.Recursos.Imagenes;component/Resources/Driver.png";
        public const string IMG_Descuento = @"/EvvaRex.Recursos.Imagenes;component/Resources/Discount-01.png";
        public const string IMG_DeshacerAnularCancelar = @"/EvvaRex.Recursos.Imagenes;component/Resources/Undo.png";
        public const string IMG_Documentos = @"/EvvaRex.Recursos.Imagenes;component/Resources/Documents-01.png";
        /// <summary>
        /// Man-Woman.png is shared with IMG_TerceroHombreMujer. Editing this string separates the
        /// two names, and replacing the file changes both.
        /// </summary>
        public const string IMG_Empleado = @"/EvvaRex.Recursos.Imagenes;component/Resources/Man-Woman.png";
        public const string IMG_Etiqueta = @"/EvvaRex.Recursos.Imagenes;component/Resources/Tag-03.png";
        public const string IMG_EtiquetaCodigoBarras = @"/EvvaRex.Recursos.Imagenes;component/Resources/Barcode.png";
        public const string IMG_FacturaInvoice = @"/EvvaRex.Recursos.Imagenes;component/Resources/Settled credit record.png";
        public const string IMG_GrupoItem = @"/EvvaRex.Recursos.Imagenes;component/Resources/ItemGrupo.png";
        public const string IMG_Guardar = @"/EvvaRex.Recursos.Imagenes;component/Resources/Save.png";
        public const string IMG_GuardarComo = @"/EvvaRex.Recursos.Imagenes;component/Resources/Save As.png";
        public const string IMG_HospitalEpsIps = @"/EvvaRex.Recursos.Imagenes;component/Resources/Caduceus.png";
        public const string IMG_ImagenesCarpetaImagenes = @"/EvvaRex.Recursos.Imagenes;component/Resources/Folder-Picture.png";
        public const string IMG_ImpresoraImprimir = @"/EvvaRex.Recursos.Imagenes;component/Resources/Printer.png";
        public const string IMG_IncorrectoConProblemas = @"/EvvaRex.Recursos.Imagenes;component/Resources/Problems.png";
        public const string IMG_Informacion = @"/EvvaRex.Recursos.Imagenes;component/Resources/Circle Info - 01.png";
        public const string IMG_Item = @"/EvvaRex.Recursos.Imagenes;component/Resources/Basket.png";
        public const string IMG_ItemLinea= @"/EvvaRex.Recursos.Imagenes;component/Resources/ItemLinea.png";
        public const string IMG_ItemRegalo = @"/EvvaRex.Recursos.Imagenes;component/Resources/Gift-01.png";
        /// <summary>
        /// The -WF suffix belongs to the file name itself. Dropping it from the string names a
        /// different resource, and the mistake surfaces only when the image is loaded.
        /// </summary>
        public const string IMG_ListaPrecios = @"/EvvaRex.Recursos.Imagenes;component/Resources/Accounting-02-WF.png";
        public const string IMG_ListaTabla = @"/EvvaRex.Recursos.Imagenes;component/Resources/MyForm8.png";
        public const string IMG_Mensajes = @"/EvvaRex.Recursos.Imagenes;component/Resources/Messages-Information-01.png";
        public const string IMG_Moneda = @"/EvvaRex.Recursos.Imagenes;component/Resources/Dollar-Coin.png";
        public const string IMG_OrdenDeCompra = @"/EvvaRex.Recursos.Imagenes;component/Resources/Sales-Order.png";
        public const string IMG_PacienteAccesibilidad = @"/EvvaRex.Recursos.Imagenes;component/Resources/Wheelchair.png";
        public const string IMG_ProcesarReprocesar = @"/EvvaRex.Recursos.Imagenes;component/Resources/Engineering.png";
        public const string IMG_ProduccionEstadisticaGrafico = @"/EvvaRex.Recursos.Imagenes;component/Resources/Graph-03.png";
        public const string IMG_Proveedor = @"/EvvaRex.Recursos.Imagenes;component/Resources/BusinessMan.png";
        public const string IMG_ProyectoRed = @"/EvvaRex.Recursos.Imagenes;component/Resources/Network Drives-WF.png";
        public const string IMG_RefrescarActualizarSincronizar = @"/EvvaRex.Recursos.Imagenes;component/Resources/Synchronize.png";
        public const string IMG_RevisarPrestarAtencion = @"/EvvaRex.Recursos.Imagenes;component/Resources/Hand-Sign-10.png";
        public const string IMG_SentidoTipoMovimientoMasMenos = @"/EvvaRex.Recursos.Imagenes;component/Resources/ExpandCollapse.png";
        public const string IMG_SinProblemasCorrecto = @"/EvvaRex.Recursos.Imagenes;component/Resources/Ok.png";
        public const string IMG_TerceroHombreMujer = @"/EvvaRex.Recursos.Imagenes;component/Resources/Man-Woman.png";
        public const string IMG_TermometroTemperatura = @"/EvvaRex.Recursos.Imagenes;component/Resources/Instrument-Thermometer.png";
        public const string IMG_TransferirDineroMoneda = @"/EvvaRex.Recursos.Imagenes;component/Resources/Money transfer.png";

        public const string IMG_UnidadMedida = @"/EvvaRex.Recursos.Imagenes;component/Resources/Measurements - 04.png";
        public const string IMG_Vehiculo = @"/EvvaRex.Recursos.Imagenes;component/Resources/Transport-Van.png";
        /// <summary>
        /// Sales Man-WF.png mixes a space and a hyphen in one name. Both must stay exactly as
        /// written for the resource to be found.
        /// </summary>
        public const string IMG_VendedorPeq = @"/EvvaRex.Recursos.Imagenes;component/Resources/Sales Man-WF.png";
        public const string IMG_Remision = @"/EvvaRex.Recursos.Imagenes;component/Resources/Bill.png";
        public const string IMG_CopiarClonar = @"/EvvaRex.Recursos.Imagenes;component/Resources/Forms03.png";
        public const string IMG_AveriaRechazo = @"/EvvaRex.Recursos.Imagenes;component/Resources/Glass-Handle-With-Care.png";
        public const string IMG_VacaGanadoCabeza = @"/EvvaRex.Recursos.Imagenes;component/Resources/Cow-02.png";
        public const string IMG_AnteriorPrevioAtras = @"/EvvaRex.Recursos.Imagenes;component/Resources/Previous.png";
        public const string IMG_ApuntarIr = @"/EvvaRex.Recursos.Imagenes;component/Resources/Hand-Up.png";
        public const string IMG_Cerrado = @"/EvvaRex.Recursos.Imagenes;component/Resources/Shop-Closed.png";
        public const string IMG_IrAlInicio = @"/EvvaRex.Recursos.Imagenes;component/Resources/Media-Back.png";
        public const string IMG_SiguienteProximoAdelante = @"/EvvaRex.Recursos.Imagenes;component/Resources/Next.png";
        /// <summary>
        /// Cow-01.png; IMG_VacaGanadoCabeza above uses the separate Cow-02.png, so the two cattle
        /// constants show different pictures.
        /// </summary>
        public const string IMG_VacaGanado = @"/EvvaRex.Recursos.Imagenes;component/Resources/Cow-01.png";
        /// <summary>
        /// Data-EditMini.png is a separate, smaller edit image, not the Edit.png that
        /// IMG_CambiarModificarEditar uses.
        /// </summary>
        public const string IMG_CambiarModificarEditarPeq = @"/EvvaRex.Recursos.Imagenes;component/Resources/Data-EditMini.png";
        public const string IMG_ArreglarFix = @"/EvvaRex.Recursos.Imagenes;component/Resources/Wrench-WF.png";
        /// <summary>
        /// This file name has a space before -WF, unlike most -WF names here. That space is part of
        /// the resource name, so trimming it points to a different, possibly absent, file.
        /// </summary>
        public const string IMG_ArreglarFix2 = @"/EvvaRex.Recursos.Imagenes;component/Resources/Car maintenance -WF.png";
        /// <summary>
        /// Delete.png here and Delete-WF.png in IMG_Delete are two separate files that differ only
        /// by the suffix.
        /// </summary>
        public const string IMG_BorrarEliminar = @"/EvvaRex.Recursos.Imagenes;component/Resources/Delete.png";
        public const string IMG_Carta = @"/EvvaRex.Recursos.Imagenes;component/Resources/Letter Open 03-WF.png";
        public const string IMG_FailStamp = @"/EvvaRex.Recursos.Imagenes;component/Resources/FAIL.png";
        /// <summary>
        /// Ok-PNG-Pic.png is a stamp image distinct from Ok.png, which IMG_SinProblemasCorrecto
        /// uses.
        /// </summary>
        public const string IMG_OkStamp = @"/EvvaRex.Recursos.Imagenes;component/Resources/Ok-PNG-Pic.png";
        public const string IMG_FileOk = @"/EvvaRex.Recursos.Imagenes;component/Resources/File Ok-WF.png";
        public const string IMG_Printer_Green = @"/EvvaRex.Recursos.Imagenes;component/Resources/Printer-01-WF_Green.png";
        /// <summary>
        /// The green and red printer constants differ only in the word after the underscore, and
        /// that word picks the file.
        /// </summary>
        public const string IMG_Printer_Red = @"/EvvaRex.Recursos.Imagenes;component/Resources/Printer-01-WF_Red.png";
        public const string IMG_Payment01 = @"/EvvaRex.Recursos.Imagenes;component/Resources/Payment-01.png";
        public const string IMG_SendMail = @"/EvvaRex.Recursos.Imagenes;component/Resources/Mail all-WF.png";
        public const string IMG_Exportar = @"/EvvaRex.Recursos.Imagenes;component/Resources/Export-01-WF.png";
        public const string IMG_Calculator = @"/EvvaRex.Recursos.Imagenes;component/Resources/Calculator-WF.png";
        /// <summary>
        /// Camera-WF.png differs from Video Record-WF.png, the file IMG_CamaraCamera points to, so
        /// the two camera constants show different pictures.
        /// </summary>
        public const string IMG_Camera = @"/EvvaRex.Recursos.Imagenes;component/Resources/Camera-WF.png";
        public const string IMG_PDF = @"/EvvaRex.Recursos.Imagenes;component/Resources/PDF.png";
        /// <summary>
        /// The space before -WF in "Folder Zoom In -WF.png" must be kept for the path to match the
        /// resource.
        /// </summary>
        public const string IMG_FolderZoomIn = @"/EvvaRex.Recursos.Imagenes;component/Resources/Folder Zoom In -WF.png";
        /// <summary>
        /// PDF Export.png is its own file, separate from the PDF.png two lines above.
        /// </summary>
        public const string IMG_PdfExport = @"/EvvaRex.Recursos.Imagenes;component/Resources/PDF Export.png";
        public const string IMG_Entrar = @"/EvvaRex.Recursos.Imagenes;component/Resources/Login Door1-WF.png";
        public const string IMG_Password = @"/EvvaRex.Recursos.Imagenes;component/Resources/Password-03-WF.png";
        public const string IMG_SignUp = @"/EvvaRex.Recursos.Imagenes;component/Resources/Sign-up-WF.png";
        public const string IMG_History = @"/EvvaRex.Recursos.Imagenes;component/Resources/History-WF.png";
        public const string IMG_ContactPhone = @"/EvvaRex.Recursos.Imagenes;component/Resources/Contact-WF.png";
        public const string IMG_eMail = @"/EvvaRex.Recursos.Imagenes;component/Resources/From Mail-WF.png";
        public const string IMG_MobilePhone = @"/EvvaRex.Recursos.Imagenes;component/Resources/Mobile Phone-WF.png";
        public const string IMG_Mascota = @"/EvvaRex.Recursos.Imagenes;component/Resources/Dog-WF.png";
        public const string IMG_ArreglarFix3 = @"/EvvaRex.Recursos.Imagenes;component/Resources/Spanner-WF.png";
        public const string IMG_Automatic = @"/EvvaRex.Recursos.Imagenes;component/Resources/Automatic gearbox warning.png";
        public const string IMG_Aprobado = @"/EvvaRex.Recursos.Imagenes;component/Resources/AprovedStamp.png";
        /// <summary>
        /// This constant and IMG_CautionStamp point to .jpg files while the rest point to .png. The
        /// extension is part of the resource name and must match the stored file.
        /// </summary>
        public const string IMG_Empty = @"/EvvaRex.Recursos.Imagenes;component/Resources/Empty.jpg";
        public const string IMG_CautionStamp = @"/EvvaRex.Recursos.Imagenes;component/Resources/CautionStamp.jpg";
        /// <summary>
        /// Warning -WF.png, with a space before the hyphen, is a different file from Warning-WF.png
        /// used by IMG_Advertencia three lines down. Removing that space makes this constant show
        /// the IMG_Advertencia image.
        /// </summary>
        public const string IMG_Error = @"/EvvaRex.Recursos.Imagenes;component/Resources/Warning -WF.png";
        public const string IMG_Configurar = @"/EvvaRex.Recursos.Imagenes;component/Resources/Gear-01-WF.png";
        /// <summary>
        /// Check-02-WF.png; the constant under the MVVM heading below uses Check-04-WF.png, so the
        /// two check marks are different images.
        /// </summary>
        public const string IMG_Correcto = @"/EvvaRex.Recursos.Imagenes;component/Resources/Check-02-WF.png";
        public const string IMG_Advertencia = @"/EvvaRex.Recursos.Imagenes;component/Resources/Warning-WF.png";
        public const string IMG_MailSync = @"/EvvaRex.Recursos.Imagenes;component/Resources/MailSync-WF.png";
        public const string IMG_Favorito = @"/EvvaRex.Recursos.Imagenes;component/Resources/Heart-WF.png";
        public const string IMG_Delete = @"/EvvaRex.Recursos.Imagenes;component/Resources/Delete-WF.png";
        public const string IMG_Stop = @"/EvvaRex.Recursos.Imagenes;component/Resources/Hand-03.png";
        public const string IMG_Locked = @"/EvvaRex.Recursos.Imagenes;component/Resources/Lock-WF.png";
        public const string IMG_EtiquetaDePrecio = @"/EvvaRex.Recursos.Imagenes;component/Resources/Dollar-Tag.png";
        public const string IMG_ItemCosa = @"/EvvaRex.Recursos.Imagenes;component/Resources/Shoe-WF.png";
        public const string IMG_ShopingComprar = @"/EvvaRex.Recursos.Imagenes;component/Resources/Shopping Basket1-WF.png";
        public const string IMG_CutCortar = @"/EvvaRex.Recursos.Imagenes;component/Resources/Cut-WF.png";
        public const string IMG_CamaraCamera = @"/EvvaRex.Recursos.Imagenes;component/Resources/Video Record-WF.png";
        public const string IMG_VerMostrarShow = @"/EvvaRex.Recursos.Imagenes;component/Resources/Show-01-WF.png";
        public const string IMG_BusquedaWeb = @"/EvvaRex.Recursos.Imagenes;component/Resources/User-Search02-WF.png";
        public const string IMG_VistaDetalle = @"/EvvaRex.Recursos.Imagenes;component/Resources/Peoples pane-WF.png";
        public const string IMG_VistaLista = @"/EvvaRex.Recursos.Imagenes;component/Resources/View Details1-WF.png";
        public const string IMG_ABH_Restaurante = @"/EvvaRex.Recursos.Imagenes;component/Resources/Fork and Spoon-WF.png";
        /// <summary>
        /// Discount-WF.png differs from Discount-01.png, which IMG_Descuento uses.
        /// </summary>
        public const string IMG_DescuentoDeduccionImpuesto = @"/EvvaRex.Recursos.Imagenes;component/Resources/Discount-WF.png";
        public const string IMG_InfoContable = @"/EvvaRex.Recursos.Imagenes;component/Resources/Bill1-WF.png";
        public const string IMG_CajaEmpaqueBox = @"/EvvaRex.Recursos.Imagenes;component/Resources/Box-02.png";
        public const string IMG_ProduccionFabrica = @"/EvvaRex.Recursos.Imagenes;component/Resources/Factory-WF.png";
        public const string IMG_Hotel = @"/EvvaRex.Recursos.Imagenes;component/Resources/Bed - 02-WF.png";
        /// <summary>
        /// Same file and same string as IMG_BodegaEdificioFabrica, so the two names are
        /// interchangeable in value.
        /// </summary>
        public const string IMG_BodegaEdificioFabricaInventario = @"/EvvaRex.Recursos.Imagenes;component/Resources/Industry - 01.png";
        /// <summary>
        /// Tag3-WF.png is distinct from Tag-03.png used by IMG_Etiqueta; the placement of the
        /// hyphen separates them.
        /// </summary>
        public const string IMG_Serial = @"/EvvaRex.Recursos.Imagenes;component/Resources/Tag3-WF.png";
        public const string IMG_PresentacionesMascarasDrama = @"/EvvaRex.Recursos.Imagenes;component/Resources/Drama-02-WF.png";
        public const string IMG_PresentacionSlideShow = @"/EvvaRex.Recursos.Imagenes;component/Resources/Slide Show-WF.png";
        /// <summary>
        /// These two constants are named with the IMP_ prefix, so a search for IMG_ names does not
        /// find them. Callers must use these exact identifiers.
        /// </summary>
        public const string IMP_PropagarHeredar = @"/EvvaRex.Recursos.Imagenes;component/Resources/Active Dictionary-WF.png";
        public const string IMP_PropagarHeredar2 = @"/EvvaRex.Recursos.Imagenes;component/Resources/Discussion-WF.png";
        
        public const string IMG_Web = @"/EvvaRex.Recursos.Imagenes;component/Resources/Web.png";
        public const string IMG_Importar = @"/EvvaRex.Recursos.Imagenes;component/Resources/Import-01-WF.png";
        public const string IMG_SubirUpload = @"/EvvaRex.Recursos.Imagenes;component/Resources/Cloud-Upload-WF.png";
        public const string IMG_FotoImagenPintura = @"/EvvaRex.Recursos.Imagenes;component/Resources/Picture-WF.png";
        /// <summary>
        /// Data refresh-WF.png is a separate file from Synchronize.png, which
        /// IMG_RefrescarActualizarSincronizar uses.
        /// </summary>
        public const string IMG_ActualizarReportesRefresh = @"/EvvaRex.Recursos.Imagenes;component/Resources/Data refresh-WF.png";
        public const string IMG_CleanLimpiar = @"/EvvaRex.Recursos.Imagenes;component/Resources/Clean-WF.png";
        public const string IMG_PriceUpdate = @"/EvvaRex.Recursos.Imagenes;component/Resources/PriceUpdate.png";

        /// <summary>
        /// Excel_01.png uses an underscore where most numbered names here use a hyphen, and it must
        /// be kept as written.
        /// </summary>
        public const string IMG_Excel = @"/EvvaRex.Recursos.Imagenes;component/Resources/Excel_01.png";
        public const string IMG_InsertText = @"/EvvaRex.Recursos.Imagenes;component/Resources/A.png";
        public const string IMG_MouseCursor = @"/EvvaRex.Recursos.Imagenes;component/Resources/Cursor-WF.png";
        public const string IMG_PaintDot = @"/EvvaRex.Recursos.Imagenes;component/Resources/Paint-Brush-05.png";
        public const string IMG_PaintSpry = @"/EvvaRex.Recursos.Imagenes;component/Resources/Air-Brush.png";
        /// <summary>
        /// buscar.png is written in lower case and is a different file from Search.png, which
        /// IMG_BuscarBusqueda points to.
        /// </summary>
        public const string IMG_Buscar = @"/EvvaRex.Recursos.Imagenes;component/Resources/buscar.png";
        /// <summary>
        /// Same string as IMG_CertificadoAcuerdo; both resolve to Agreement-01.png.
        /// </summary>
        public const string IMG_ContratoAcuerdoAgreement = @"/EvvaRex.Recursos.Imagenes;component/Resources/Agreement-01.png";
        public const string IMG_Trabajador = @"/EvvaRex.Recursos.Imagenes;component/Resources/Men-Work.png";
        public const string IMG_Dian = @"/EvvaRex.Recursos.Imagenes;component/Resources/Dian.png";
        public const string IMG_LapizPapel = @"/EvvaRex.Recursos.Imagenes;component/Resources/Registration2-WF.png";
        /// <summary>
        /// The open, closed and new document images come from three files whose names differ only
        /// in the words before -WF.
        /// </summary>
        public const string IMG_DocumentoAbierto = @"/EvvaRex.Recursos.Imagenes;component/Resources/Document Unlocked-WF.png";
        public const string IMG_DocumentoCerrado = @"/EvvaRex.Recursos.Imagenes;component/Resources/Document Locked-WF.png";
        public const string IMG_DocumentoNuevo = @"/EvvaRex.Recursos.Imagenes;component/Resources/Document-WF.png";

        public const string IMG_CashDrawer_CajonMonedero = @"/EvvaRex.Recursos.Imagenes;component/Resources/Cupboard-04-WF.png";

        //Controles Dinamicos (MVVM)
        public const string IMG_IsOk_Checked = @"/EvvaRex.Recursos.Imagenes;component/Resources/Check-04-WF.png"; 
        public const string IMG_DocumentoRecibido = @"/EvvaRex.Recursos.Imagenes;component/Resources/Document-Upload-WF.png";
        public const string IMG_Rechazar_Documento_Error = @"/EvvaRex.Recursos.Imagenes;component/Resources/Document Error-WF.png";
        /// <summary>
        /// Lock-WF-Disabled.png adds a suffix after -WF, and it is a separate file from the
        /// Lock-WF.png that IMG_Locked uses.
        /// </summary>
        public const string IMG_LockDisabled = @"/EvvaRex.Recursos.Imagenes;component/Resources/Lock-WF-Disabled.png";
        public const string IMG_ActivoFijo = @"/EvvaRex.Recursos.Imagenes;component/Resources/Forklift.png";
        public const string IMG_UserAdd = @"/EvvaRex.Recursos.Imagenes;component/Resources/UserAdd-WF.png";
        public const string IMG_Users = @"/EvvaRex.Recursos.Imagenes;component/Resources/Users-WF.png";
        //Resources Templates
        public const string PN_IMG_Abrir = @"/EvvaRex.Recursos.Styles;component/Themes/ThemeImages/abrir.png";
    }
}
