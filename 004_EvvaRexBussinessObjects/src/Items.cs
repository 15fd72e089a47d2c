/*
 * Builds item observation text for billing documents and turns free-form street addresses into
 * comparable keys. NormalizarDireccion fills two lookup tables in its constructor, synonym pairs
 * and admitted prefixes. TransformarDireccion runs text through a fixed order: uppercase, trim or
 * pad with a trailing space, collapse spaces, turn hyphens into spaces, map synonyms to a
 * principal abbreviation, split digit-letter suffixes, then cut into tokens. When the first token
 * is an admitted start prefix, each token is padded by NormalizarParte and all are joined without
 * spaces into DireccionEstructurada. Results come back in ResultadoNormalizarDireccion, while
 * SinonimoDireccion and Prefijo only hold data.
 */
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// Carries no state or behaviour beyond a parameterless constructor.
    /// </summary>
    public class ItemsBO
    {
        public ItemsBO() { }
    }

    public static class ItemsAux
    {
        /**
        @method ObservacionAutomatica Devuelve la observacion de item de acuerdo a parametros definidos
        @param {Merlin_MovimientoDocumentosFacturacion_Enc} Documento Documento principal
        @param {Merlin_ConceptosFacturacion} Item Item
        @param {TipoObservacionAutomaticaItem} TipoObservacion Tipo de observacion a aplicar
        @returns {string} Observacion aplicada
        */
        public static string ObservacionAutomatica(Merlin_MovimientoDocumentosFacturacion_Enc Documento, Merlin_ConceptosFacturacion Item, TipoObservacionAutomaticaItem TipoObservacion)
        {
            string ObservacionItem = "";
            switch (TipoObservacion)
            {
                case TipoObservacionAutomaticaItem.Item:
                    ObservacionItem = Item.StrDescripcionConcepto;
                    break;
                case TipoObservacionAutomaticaItem.ItemDocumentoReferencia:
                    // Example: description "Consulta", prefix "FV" and number 120 give "Consulta,
                    // (FV-120)". Documento.Merlin_TiposDocumentos must be loaded, or reading its
                    // prefix throws.
                    ObservacionItem = string.Format("{0}, ({1}-{2})", Item.StrDescripcionConcepto, Documento.Merlin_TiposDocumentos.StrPrefijoDocumento, Documento.NumDocumentonumero);
                    break;
                case TipoObservacionAutomaticaItem.ItemDocumentoReferenciaFecha:
                    // Same text as the reference case followed by " ," and the document date in
                    // the pattern MMM d, yyyy. The month name follows the current culture, since
                    // no format provider is passed.
                    ObservacionItem = string.Format("{0}, ({1}-{2}) ,{3}",Item.StrDescripcionConcepto, Documento.Merlin_TiposDocumentos.StrPrefijoDocumento, Documento.NumDocumentonumero, string.Format("{0:MMM d, yyyy}", Documento.DatFechaDocumento));
                    break;
                // The fallback repeats the Item case, so an enum value not listed above still
                // yields the bare concept description.
                default:
                    ObservacionItem = Item.StrDescripcionConcepto;
                    break;
            }
            return ObservacionItem;
        }
    }
    /// <summary>
    /// Each instance builds its own copies of both tables, so adding synonyms or prefixes to one
    /// instance does not affect another.
    /// </summary>
    public class NormalizarDireccion
	{
        /// <summary>
        /// Each pair maps a user spelling (second argument) to its principal abbreviation (first).
        /// ReemplazarSinonimos takes the first match, so a repeated pair changes nothing, and
        /// single letters are mapped too: a standalone token "S" becomes SEC and "V" becomes VRD.
        /// </summary>
        public NormalizarDireccion()
        {
            //Inicializa los sinonimos
            Sinonimos = new List<SinonimoDireccion>()
            {
                new SinonimoDireccion("CL","CLL"),
                new SinonimoDireccion("CL","CALLE"),
                new SinonimoDireccion("CR","CRA"),
                new SinonimoDireccion("CR","CRR"),
                new SinonimoDireccion("CR","CARRERA"),
                new SinonimoDireccion("DG","DIAG"),
                new SinonimoDireccion("DG","DIG"),
                new SinonimoDireccion("TV","TRV"),
                new SinonimoDireccion("TV","TR"),
                new SinonimoDireccion("TV","TRA"),
                new SinonimoDireccion("TV","TRANS"),
                new SinonimoDireccion("TV","TRANS"),
                new SinonimoDireccion("VRD","V"),
                new SinonimoDireccion("VRD","VDA"),
                new SinonimoDireccion("VRD","VEREDA"),
                new SinonimoDireccion("VRD","VRE"),
                new SinonimoDireccion("SEC","S"),
                new SinonimoDireccion("SEC","SCR"),
                new SinonimoDireccion("SEC","SECTOR"),
                new SinonimoDireccion("SEC","SCTR"),
                new SinonimoDireccion("SEC","S"),
                new SinonimoDireccion("AP","APT"),
                new SinonimoDireccion("AP","APTO"),
                new SinonimoDireccion("AP","APARTAMENTO"),
                new SinonimoDireccion("IN","INT"),
                new SinonimoDireccion("IN","INTERIOR"),
                new SinonimoDireccion("LC","LOC"),
                new SinonimoDireccion("LC","LOCAL"),
                new SinonimoDireccion("BL","BLOQUE"),
                new SinonimoDireccion("BL","BLQ"),
                new SinonimoDireccion("BL","BLOQ"),
                new SinonimoDireccion("BL","BQ")
            };

            // Only entries with AdmitidoComoInicioDireccion true (CL, CR, DG, TV, VRD, SEC) let an
            // address be structured. AP, IN, LC and BL are recognised but rejected as a first
            // token.
            PrefijosAdmitidos = new List<Prefijo>()
            {
                new Prefijo()
                {
                    Valor = "CL",
                    Descripcion = "CALLE",
                    Tipo = TipoPrefijo.Urbano,
                    AdmitidoComoInicioDireccion = true
                },

                new Prefijo()
                {
                    Valor = "CR",
                    Descripcion = "CARRERA",
                    Tipo = TipoPrefijo.Urbano,
                    AdmitidoComoInicioDireccion = true
                },

                new Prefijo()
                {
                    Valor = "DG",
                    Descripcion = "DIAGONAL",
                    Tipo = TipoPrefijo.Urbano,
                    AdmitidoComoInicioDireccion = true
                },

                new Prefijo()
                {
                    Valor = "TV",
                    Descripcion = "TRANSVERSAL",
                    Tipo = TipoPrefijo.Urbano,
                    AdmitidoComoInicioDireccion = true
                },

                new Prefijo()
                {
                    Valor = "VRD",
                    Descripcion = "VEREDA",
                    Tipo = TipoPrefijo.Rural,
                    AdmitidoComoInicioDireccion = true
                },

                new Prefijo()
                {
                    Valor = "SEC",
                    Descripcion = "SECTOR",
                    Tipo = TipoPrefijo.Rural,
                    AdmitidoComoInicioDireccion = true
                },

                new Prefijo()
                {
                    Valor = "AP",
                    Descripcion = "APARTAMENTO",
                    Tipo = TipoPrefijo.Inmueble,
                    AdmitidoComoInicioDireccion = false
                },

                new Prefijo()
                {
                    Valor = "IN",
                    Descripcion = "INTERIOR",
                    Tipo = TipoPrefijo.Inmueble,
                    AdmitidoComoInicioDireccion = false
                },

                new Prefijo()
                {
                    Valor = "LC",
                    Descripcion = "LOCAL",
                    Tipo = TipoPrefijo.Inmueble,
                    AdmitidoComoInicioDireccion = false
                },

                new Prefijo()
                {
                    Valor = "BL",
                    Descripcion = "BLOQUE",
                    Tipo = TipoPrefijo.Inmueble,
                    AdmitidoComoInicioDireccion = false
                }
            };
        }

        /**
        @constant {List<SinonimoDireccion>} Sinonimos Listado de sinonimos admitidos
        */
        public List<SinonimoDireccion> Sinonimos{ get; set; }

        /**
        @constant {List<Prefijo>} PrefijosAdmitidos Listado de prefijos admitidos
        */
        public List<Prefijo> PrefijosAdmitidos{ get; set; }

        /**
        @method TransformarDireccion Estructura una direccion 
        @param {string} Direccion Direccion dada por el usuario
        @param {PropositoNormalizarDireccion} Proposito Proposito de la normalizacion de la direccion
        @returns {ResultadoNormalizarDireccion} Detalle del resultado de la estructura
        */        
        public ResultadoNormalizarDireccion TransformarDireccion(string direccion, PropositoNormalizarDireccion proposito)
        {
            // A null input is handled as an empty string, which splits into one empty token and
            // matches no prefix.
            direccion = direccion ?? string.Empty;

            // Created before the try so it is returned even when a later step throws.
            ResultadoNormalizarDireccion Resultado = new ResultadoNormalizarDireccion()
            {
                DireccionOriginal = direccion
            };

            // Captured before uppercasing, so when no admitted prefix starts the address the
            // fallback keeps the user's original casing.
            string DireccionEstructuradaAuxiliar = direccion;            

            // Uppercasing first lets the synonym, prefix and suffix tables, all written in
            // capitals, match however the user typed.
            direccion = direccion.ToUpper();
            try
            {
                // Storing trims both ends. Any other purpose instead makes sure the text ends in a
                // space, because SepararSufijos only splits a suffix that is followed by a space,
                // so the last token would otherwise be missed.
                if (proposito == PropositoNormalizarDireccion.Almacenar)
                    direccion = direccion.Trim();
                else
                {
                    if (!direccion.IsNullOrEmptyOrWhiteSpace() && direccion.Substring(direccion.Length - 1) != " ")
                        direccion += " ";
                }

                //Elimino los dobles espacios
                direccion = EliminarEspaciosConsecutivos(direccion);
                //Reemplazo los caracteres - por espacio
                direccion = direccion.Replace("-", " ");
                //Elimino los dobles espacios
                direccion = EliminarEspaciosConsecutivos(direccion);

                //Realiza la busqueda de sinonimos
                direccion = ReemplazarSinonimos(direccion);

                //Realiza la busqueda de sufijos
                direccion = proposito == PropositoNormalizarDireccion.Almacenar ? SepararSufijos(direccion + " ").Trim() : SepararSufijos(direccion);

                //Elimino los dobles espacios
                direccion = EliminarEspaciosConsecutivos(direccion);

                // Worked example for storing "Calle 45A-12 Sur": the hyphen becomes a space, CALLE
                // becomes CL, and "45A" is split into "45 A" by the suffix step, which got an
                // extra space appended and then trimmed away. DireccionNormalizada is "CL 45 A 12
                // SUR".
                Resultado.DireccionNormalizada = direccion;

                //Obtengo las partes de la direccion para realizar la estructura
                List<string> Partes = direccion.Split(' ').ToList();

                // Without a matching admitted prefix, this raw input is what gets compacted into
                // DireccionEstructurada below.
                string ParteVariable = DireccionEstructuradaAuxiliar;

                //El primero debe ser urbano o rural obligatorio
                var Prefijo = PrefijosAdmitidos.Where(x => x.Valor == Partes.FirstOrDefault()).FirstOrDefault();
                // Only the first token is tested, against Valor after synonyms were replaced, so
                // "CARRERA 7" matches CR.
                if (Prefijo != null)
                {
                    // A first token of AP, IN, LC or BL stops here, so such addresses fall back
                    // exactly like unknown ones.
                    if (Prefijo.AdmitidoComoInicioDireccion) //Valido que entre en los prefijos admitidos para incio de direccion
                    {
                        string ParteOpcionalDesdeEl2 = string.Empty;

                        if (Partes.Count() > 2)
                        {
                            if(Partes[2].Trim().Length > 0)
                            {
                                if (Char.IsDigit(Partes[2].Substring(0, 1).ToCharArray()[0]))
                                    ParteOpcionalDesdeEl2 = string.Empty;
                                else
                                    ParteOpcionalDesdeEl2 = Partes[2];
                            }
                        }

                        // Missing tokens count as empty. In the example the group is "CL 45 A",
                        // and a trailing empty token from the search padding only adds a space
                        // that Trim removes.
                        string Parte0 = Partes.Count >= 1 ? Partes[0] : string.Empty;
                        string Parte1 = Partes.Count >= 2 ? Partes[1] : string.Empty;
                        string Parte2 = Partes.Count >= 3 ? Partes[2] : string.Empty;

                        //El primero + el segundo + el tercero determinan el grupo de la dirección
                        Resultado.GrupoDeLaDireccion = $"{Parte0} {Parte1} {Parte2}".Trim();


                        //Estructura las partes de la direccion de acuerdo a lo normalizado
                        ParteVariable = string.Empty;
                        // Empty tokens, such as the one left by the trailing space in search mode,
                        // are skipped so they add no separator.
                        foreach (string Parte in Partes)
                        {
                            if (!Parte.Trim().IsNullOrEmptyOrWhiteSpace())
                            {
                                // In the example CL becomes "CL   ", 45 becomes "0000000045", A
                                // becomes "A    ", 12 becomes "0000000012" and SUR becomes "SUR
                                // ".
                                if (string.IsNullOrEmpty(ParteVariable))
                                    ParteVariable = NormalizarParte(Parte);
                                else
                                    ParteVariable += " " + NormalizarParte(Parte);
                            }
                        }
                    }
                }

                // Removing every space also removes the blank padding from NormalizarParte, so
                // only the zero padding of numbers survives. The example ends as
                // "CL0000000045A0000000012SUR", each number ten digits wide.
                ParteVariable = ParteVariable.Replace(" ", "");

                // Search mode also strips question marks, while stored addresses keep them.
                if (proposito == PropositoNormalizarDireccion.Busqueda)
                    Resultado.DireccionEstructurada = ParteVariable.Replace("?", string.Empty);
                else
                    Resultado.DireccionEstructurada = ParteVariable;


                // A group left blank falls back to RURAL. That happens whenever the prefix branch
                // above did not run.
                if (Resultado.GrupoDeLaDireccion.IsNullOrEmptyOrWhiteSpace())
                    Resultado.GrupoDeLaDireccion = "RURAL";
            }            
            catch (Exception ex)
            {
                // The exception is recorded as an inconsistency in a new EstadoProceso and not
                // rethrown. The caller still gets Resultado with whichever fields were set before
                // the failure.
                EstadoProceso EstadoDeProceso = new EstadoProceso();
                EstadoDeProceso.AddInconsistencia("", $"{nameof(NormalizarDireccion)}.{nameof(TransformarDireccion)}({direccion})", ex);
            }

            return Resultado;
        }

        /**
        @method EliminarEspaciosConsecutivos Elimina los espacios consecutivos de una direccion
        @param {string} direccion Direccion a la que se le quitaran los espaciosconsecutivos
        @returns {string} Direccion sin espacios consecutivos
        */
        private static string EliminarEspaciosConsecutivos(string direccion)
        {
            // Passes go from the longest run down, and each Replace works left to right without
            // overlap. Example: seven spaces become three after the five-space pass, the
            // four-space pass finds nothing, and the three-space pass leaves one.
            direccion = direccion.Replace("     ", " ");
            direccion = direccion.Replace("    ", " ");
            direccion = direccion.Replace("   ", " ");
            direccion = direccion.Replace("  ", " ");
            direccion = direccion.Replace("  ", " ");
            direccion = direccion.Replace("  ", " ");
            
            return direccion;
        }
        
        /// <summary>
        /// Gives each token a fixed shape. Tokens starting with a digit and shorter than ten
        /// characters are left-padded with zeros to ten, other tokens shorter than five are
        /// right-padded with spaces to five, and anything longer comes back unchanged. A null or
        /// empty token yields an empty string.
        /// </summary>
        private string NormalizarParte(string parte)
        {
            string strCadenaDevolver = string.Empty;
            if (!string.IsNullOrEmpty(parte))
            {
                try
                {
                    // Only the first character is checked, so an unsplit token such as "45L" is
                    // still zero-padded, to "0000000045L" minus one zero, that is "000000045L".
                    if (Char.IsDigit(parte, 0) && parte.Length < 10)
                    {
                        strCadenaDevolver = new string('0', 10 - parte.Length) + parte;
                    }
                    else
                    {
                        if (parte.Length < 5)
                            strCadenaDevolver = parte + new string(' ', 5 - parte.Length);
                        else
                            strCadenaDevolver = parte;
                    }
                }
                catch (Exception ex)
                {
                    // On failure the error goes to a new EstadoProceso and the token comes back as
                    // an empty string.
                    EstadoProceso EstadoDeProceso = new EstadoProceso();
                    EstadoDeProceso.AddInconsistencia("", $"{nameof(NormalizarDireccion)}.{nameof(NormalizarParte)}(\"{parte}\")", ex);
                }
            }

            return strCadenaDevolver;
        }

        /**
        @method SepararSufijos Realiza la separacion de los sufijos de las direcciones
        @param {string} direccion Direccion donde se realiza el cambio de sufijos
        @returns {string} Devuelve la direccion con los sufijos separados
        */        
        public string SepararSufijos(string direccion)
        {
            // Every pattern needs a digit, a letter from A to K and then a space, so a suffix at
            // the very end is split only when a trailing space was added, as TransformarDireccion
            // does. Example: "CL 45A 12 " becomes "CL 45 A 12 ". Letters after K and mixed pairs
            // such as AB stay joined to the number.
            direccion = direccion.Replace("0A ", "0 A ");
            direccion = direccion.Replace("0B ", "0 B ");
            direccion = direccion.Replace("0C ", "0 C ");
            direccion = direccion.Replace("0D ", "0 D ");
            direccion = direccion.Replace("0E ", "0 E ");
            direccion = direccion.Replace("0F ", "0 F ");
            direccion = direccion.Replace("0G ", "0 G ");
            direccion = direccion.Replace("0H ", "0 H ");
            direccion = direccion.Replace("0I ", "0 I ");
            direccion = direccion.Replace("0J ", "0 J ");
            direccion = direccion.Replace("0K ", "0 K ");

            direccion = direccion.Replace("1A ", "1 A ");
            direccion = direccion.Replace("1B ", "1 B ");
            direccion = direccion.Replace("1C ", "1 C ");
            direccion = direccion.Replace("1D ", "1 D ");
            direccion = direccion.Replace("1E ", "1 E ");
            direccion = direccion.Replace("1F ", "1 F ");
            direccion = direccion.Replace("1G ", "1 G ");
            direccion = direccion.Replace("1H ", "1 H ");
            direccion = direccion.Replace("1I ", "1 I ");
            direccion = direccion.Replace("1J ", "1 J ");
            direccion = direccion.Replace("1K ", "1 K ");

            direccion = direccion.Replace("2A ", "2 A ");
            direccion = direccion.Replace("2B ", "2 B ");
            direccion = direccion.Replace("2C ", "2 C ");
            direccion = direccion.Replace("2D ", "2 D ");
            direccion = direccion.Replace("2E ", "2 E ");
            direccion = direccion.Replace("2F ", "2 F ");
            direccion = direccion.Replace("2G ", "2 G ");
            direccion = direccion.Replace("2H ", "2 H ");
            direccion = direccion.Replace("2I ", "2 I ");
            direccion = direccion.Replace("2J ", "2 J ");
            direccion = direccion.Replace("2K ", "2 K ");

            direccion = direccion.Replace("3A ", "3 A ");
            direccion = direccion.Replace("3B ", "3 B ");
            direccion = direccion.Replace("3C ", "3 C ");
            direccion = direccion.Replace("3D ", "3 D ");
            direccion = direccion.Replace("3E ", "3 E ");
            direccion = direccion.Replace("3F ", "3 F ");
            direccion = direccion.Replace("3G ", "3 G ");
            direccion = direccion.Replace("3H ", "3 H ");
            direccion = direccion.Replace("3I ", "3 I ");
            direccion = direccion.Replace("3J ", "3 J ");
            direccion = direccion.Replace("3K ", "3 K ");

            direccion = direccion.Replace("4A ", "4 A ");
            direccion = direccion.Replace("4B ", "4 B ");
            direccion = direccion.Replace("4C ", "4 C ");
            direccion = direccion.Replace("4D ", "4 D ");
            direccion = direccion.Replace("4E ", "4 E ");
            direccion = direccion.Replace("4F ", "4 F ");
            direccion = direccion.Replace("4G ", "4 G ");
            direccion = direccion.Replace("4H ", "4 H ");
            direccion = direccion.Replace("4I ", "4 I ");
            direccion = direccion.Replace("4J ", "4 J ");
            direccion = direccion.Replace("4K ", "4 K ");

            direccion = direccion.Replace("5A ", "5 A ");
            direccion = direccion.Replace("5B ", "5 B ");
            direccion = direccion.Replace("5C ", "5 C ");
            direccion = direccion.Replace("5D ", "5 D ");
            direccion = direccion.Replace("5E ", "5 E ");
            direccion = direccion.Replace("5F ", "5 F ");
            direccion = direccion.Replace("5G ", "5 G ");
            direccion = direccion.Replace("5H ", "5 H ");
            direccion = direccion.Replace("5I ", "5 I ");
            direccion = direccion.Replace("5J ", "5 J ");
            direccion = direccion.Replace("5K ", "5 K ");

            direccion = direccion.Replace("6A ", "6 A ");
            direccion = direccion.Replace("6B ", "6 B ");
            direccion = direccion.Replace("6C ", "6 C ");
            direccion = direccion.Replace("6D ", "6 D ");
            direccion = direccion.Replace("6E ", "6 E ");
            direccion = direccion.Replace("6F ", "6 F ");
            direccion = direccion.Replace("6G ", "6 G ");
            direccion = direccion.Replace("6H ", "6 H ");
            direccion = direccion.Replace("6I ", "6 I ");
            direccion = direccion.Replace("6J ", "6 J ");
            direccion = direccion.Replace("6K ", "6 K ");

            direccion = direccion.Replace("7A ", "7 A ");
            direccion = direccion.Replace("7B ", "7 B ");
            direccion = direccion.Replace("7C ", "7 C ");
            direccion = direccion.Replace("7D ", "7 D ");
            direccion = direccion.Replace("7E ", "7 E ");
            direccion = direccion.Replace("7F ", "7 F ");
            direccion = direccion.Replace("7G ", "7 G ");
            direccion = direccion.Replace("7H ", "7 H ");
            direccion = direccion.Replace("7I ", "7 I ");
            direccion = direccion.Replace("7J ", "7 J ");
            direccion = direccion.Replace("7K ", "7 K ");

            direccion = direccion.Replace("8A ", "8 A ");
            direccion = direccion.Replace("8B ", "8 B ");
            direccion = direccion.Replace("8C ", "8 C ");
            direccion = direccion.Replace("8D ", "8 D ");
            direccion = direccion.Replace("8E ", "8 E ");
            direccion = direccion.Replace("8F ", "8 F ");
            direccion = direccion.Replace("8G ", "8 G ");
            direccion = direccion.Replace("8H ", "8 H ");
            direccion = direccion.Replace("8I ", "8 I ");
            direccion = direccion.Replace("8J ", "8 J ");
            direccion = direccion.Replace("8K ", "8 K ");

            direccion = direccion.Replace("9A ", "9 A ");
            direccion = direccion.Replace("9B ", "9 B ");
            direccion = direccion.Replace("9C ", "9 C ");
            direccion = direccion.Replace("9D ", "9 D ");
            direccion = direccion.Replace("9E ", "9 E ");
            direccion = direccion.Replace("9F ", "9 F ");
            direccion = direccion.Replace("9G ", "9 G ");
            direccion = direccion.Replace("9H ", "9 H ");
            direccion = direccion.Replace("9I ", "9 I ");
            direccion = direccion.Replace("9J ", "9 J ");
            direccion = direccion.Replace("9K ", "9 K ");


            // Double-letter suffixes AA to GG come after the single letters. The single-letter
            // patterns cannot touch them, because in "45AA " the first A is not followed by a
            // space, so "45AA " becomes "45 AA " only here.
            direccion = direccion.Replace("0AA ", "0 AA ");
            direccion = direccion.Replace("0BB ", "0 BB ");
            direccion = direccion.Replace("0CC ", "0 CC ");
            direccion = direccion.Replace("0DD ", "0 DD ");
            direccion = direccion.Replace("0EE ", "0 EE ");
            direccion = direccion.Replace("0FF ", "0 FF ");
            direccion = direccion.Replace("0GG ", "0 GG ");

            direccion = direccion.Replace("1AA ", "1 AA ");
            direccion = direccion.Replace("1BB ", "1 BB ");
            direccion = direccion.Replace("1CC ", "1 CC ");
            direccion = direccion.Replace("1DD ", "1 DD ");
            direccion = direccion.Replace("1EE ", "1 EE ");
            direccion = direccion.Replace("1FF ", "1 FF ");
            direccion = direccion.Replace("1GG ", "1 GG ");

            direccion = direccion.Replace("2AA ", "2 AA ");
            direccion = direccion.Replace("2BB ", "2 BB ");
            direccion = direccion.Replace("2CC ", "2 CC ");
            direccion = direccion.Replace("2DD ", "2 DD ");
            direccion = direccion.Replace("2EE ", "2 EE ");
            direccion = direccion.Replace("2FF ", "2 FF ");
            direccion = direccion.Replace("2GG ", "2 GG ");

            direccion = direccion.Replace("3AA ", "3 AA ");
            direccion = direccion.Replace("3BB ", "3 BB ");
            direccion = direccion.Replace("3CC ", "3 CC ");
            direccion = direccion.Replace("3DD ", "3 DD ");
            direccion = direccion.Replace("3EE ", "3 EE ");
            direccion = direccion.Replace("3FF ", "3 FF ");
            direccion = direccion.Replace("3GG ", "3 GG ");

            direccion = direccion.Replace("4AA ", "4 AA ");
            direccion = direccion.Replace("4BB ", "4 BB ");
            direccion = direccion.Replace("4CC ", "4 CC ");
            direccion = direccion.Replace("4DD ", "4 DD ");
            direccion = direccion.Replace("4EE ", "4 EE ");
            direccion = direccion.Replace("4FF ", "4 FF ");
            direccion = direccion.Replace("4GG ", "4 GG ");

            direccion = direccion.Replace("5AA ", "5 AA ");
            direccion = direccion.Replace("5BB ", "5 BB ");
            direccion = direccion.Replace("5CC ", "5 CC ");
            direccion = direccion.Replace("5DD ", "5 DD ");
            direccion = direccion.Replace("5EE ", "5 EE ");
            direccion = direccion.Replace("5FF ", "5 FF ");
            direccion = direccion.Replace("5GG ", "5 GG ");

            direccion = direccion.Replace("6AA ", "6 AA ");
            direccion = direccion.Replace("6BB ", "6 BB ");
            direccion = direccion.Replace("6CC ", "6 CC ");
            direccion = direccion.Replace("6DD ", "6 DD ");
            direccion = direccion.Replace("6EE ", "6 EE ");
            direccion = direccion.Replace("6FF ", "6 FF ");
            direccion = direccion.Replace("6GG ", "6 GG ");

            direccion = direccion.Replace("7AA ", "7 AA ");
            direccion = direccion.Replace("7BB ", "7 BB ");
            direccion = direccion.Replace("7CC ", "7 CC ");
            direccion = direccion.Replace("7DD ", "7 DD ");
            direccion = direccion.Replace("7EE ", "7 EE ");
            direccion = direccion.Replace("7FF ", "7 FF ");
            direccion = direccion.Replace("7GG ", "7 GG ");

            direccion = direccion.Replace("8AA ", "8 AA ");
            direccion = direccion.Replace("8BB ", "8 BB ");
            direccion = direccion.Replace("8CC ", "8 CC ");
            direccion = direccion.Replace("8DD ", "8 DD ");
            direccion = direccion.Replace("8EE ", "8 EE ");
            direccion = direccion.Replace("8FF ", "8 FF ");
            direccion = direccion.Replace("8GG ", "8 GG ");

            direccion = direccion.Replace("9AA ", "9 AA ");
            direccion = direccion.Replace("9BB ", "9 BB ");
            direccion = direccion.Replace("9CC ", "9 CC ");
            direccion = direccion.Replace("9DD ", "9 DD ");
            direccion = direccion.Replace("9EE ", "9 EE ");
            direccion = direccion.Replace("9FF ", "9 FF ");
            direccion = direccion.Replace("9GG ", "9 GG ");
            return direccion;
        }

        /**
        @method ReemplazarSinonimos Reemplaza los sinonimos de una direccion
        @param {string} direccion Direccion donde se realiza el reemplazo de sinonimos
        @returns {string} Devuelve la direccion con los sinonimos normalizados
        */
        public string ReemplazarSinonimos(string direccion)
        {
            string strDireccionDevolver = string.Empty;
            // Splitting on single spaces keeps empty tokens, and rejoining with one space restores
            // the spacing, so a trailing space survives for SepararSufijos. A leading empty token
            // leaves the result empty, and the next token is then added without a separator, which
            // drops a leading space.
            List<string> Partes = direccion.Split(' ').ToList();

            string Principal;
            foreach (var parte in Partes)
            {
                // A token that already is a principal abbreviation wins first. Otherwise the first
                // pair whose spelling matches supplies its principal, for example "CRA" becomes
                // CR. Matching trims and uppercases the token, but unmatched tokens are kept
                // exactly as given.
                Principal =  Sinonimos.Where(x => x.Principal == parte.Trim().ToUpper()).FirstOrDefault()?.Principal;
                if (Principal == null)
                    Principal = Sinonimos.Where(x => x.Sinonimo == parte.Trim().ToUpper()).FirstOrDefault()?.Principal;

                if (Principal == null)
                    Principal = parte;

                if (string.IsNullOrEmpty(strDireccionDevolver))
                    strDireccionDevolver += Principal;
                else
                    strDireccionDevolver += " " + Principal;
            }

            return strDireccionDevolver;
        }
    }

    /// <summary>
    /// Links a principal abbreviation with one alternative spelling. Several instances share a
    /// principal to list all its spellings.
    /// </summary>
    public class SinonimoDireccion
    {
        public SinonimoDireccion(string principal, string sinonimo)
        {
            this.Principal = principal;
            this.Sinonimo = sinonimo;
        }

        /**
        @constant {string} Principal Valor estandar para tener en cuenta en la estructura
        */
        public string Principal { get; set; }

        /**
        @constant {string} Sinonimo Sinonimo de la direccion
        */
        public string Sinonimo { get; set; }
    }

    /// <summary>
    /// DireccionOriginal holds the input after null became empty, and DireccionNormalizada the
    /// spaced token form. DireccionEstructurada is the compact padded key or the space-stripped raw
    /// input, and GrupoDeLaDireccion is the first three tokens or RURAL. TransformarDireccion
    /// leaves IdGrupoDireccion at zero.
    /// </summary>
    public class ResultadoNormalizarDireccion
    {
        /**
        @constant {string} DireccionOriginal Direccion original del cliente
        */
        public string DireccionOriginal { get; set; }

        /**
        @constant {string} DireccionNormalizada Direccion normalizada
        */
        public string DireccionNormalizada { get; set; }

        /**
        @constant {string} DireccionEstructurada Direccion estructurada
        */
        public string DireccionEstructurada { get; set; }

        /**
        @constant {string} GrupoDeLaDireccion Detalla el grupo al que pertenece una direccion
        */
        public string GrupoDeLaDireccion { get; set; }

        /**
        @constant {int} IdGrupoDireccion Id del grupo de direcciones
        */
        public int IdGrupoDireccion { get; set; }
    }

    /// <summary>
    /// Tipo classifies a prefix as urban, rural or property-related. TransformarDireccion reads
    /// only Valor and AdmitidoComoInicioDireccion.
    /// </summary>
    public class Prefijo
    {
        /**
        @constant {string} Valor Valor a compara con los sinonimos
        */
        public string Valor { get; set; }

        /**
        @constant {string} Descripcion Descripcion del prefijo
        */
        public string Descripcion { get; set; }

        /**
        @constant {TipoPrefijo} Tipo Detalla el tipo del prefijo
        */
        public TipoPrefijo Tipo { get; set; }

        /**
        @constant {bool} AdmitidoComoInicioDireccion Determina si es admitido como inicio de la direccion
        */
        public bool AdmitidoComoInicioDireccion { get; set; }
    }
}
