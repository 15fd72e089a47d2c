/*
 * Filters Merlin_ConceptosFacturacion or Merlin_Contratos records word by word against
 * StrSearchKey. Each method uppercases the text and splits it on spaces. It takes the rows
 * containing the first word, from ListaBase when given or else from the context's set, and narrows
 * that list in memory by each further word. No state is kept between calls.
 */
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.Generic;
using EvvaRex.Modelos.Transaccional;
using System.Linq;
using EvvaRex.Recursos.Lenguaje;
using System.Data.Entity.Core.EntityClient;
using EvvaRex.Modelos;
using System.Data.Entity;

namespace EvvaRex.Helpers
{
    public class SearchHelper
    {
        public List<Merlin_ConceptosFacturacion> SearchItems(EvvaRexEntities context, string filter, List<Merlin_ConceptosFacturacion> ListaBase = null)
        {
            var db = context;
            // A text passes with a space or more than three characters: "A B" and "ABCD" pass,
            // while "ABC" returns an empty list.
            if (!string.IsNullOrWhiteSpace(filter) && (filter.Contains(' ') | filter.Length > 3))
            {
                filter = filter.ToUpper();
                List<Merlin_ConceptosFacturacion> items = null;
                var primerfiltro = "";
                // A text that is not blank splits into at least one word, so index 0 exists.
                var filtrosParciales = filter.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                if (!string.IsNullOrEmpty(filter))
                {
                    primerfiltro = filtrosParciales[0];
                }




                // A supplied ListaBase is filtered in memory with an ordinal, case-sensitive
                // Contains and no database access. Otherwise the query runs when ToList is called.
                if (ListaBase != null)
                {
                    var filteredListx = ListaBase.Where(i => i.StrSearchKey.Contains(primerfiltro))
                        .OrderBy(x => x.StrDescripcionConcepto);

                    items = filteredListx.ToList();
                }
                else
                {

                    var filteredList2 = db.Merlin_ConceptosFacturacion.Where(i => i.StrSearchKey.Contains(primerfiltro))
                        .OrderBy(x => x.StrDescripcionConcepto);
                    items = filteredList2.ToList();
                }

                // Words equal to the first are skipped, so in "ANA ANA LUZ" only LUZ narrows the
                // first result.
                foreach (var filtroActual in filtrosParciales)
                {
                    if (filtroActual != primerfiltro)
                    {
                        var resultado = items.Where(i => i.StrSearchKey.Contains(filtroActual));
                        items = resultado.ToList();
                    }
                }
                return items;
            }
            else
            {
                return new List<Merlin_ConceptosFacturacion> { };
            }
            
        }
       
        public List<Merlin_Contratos> SearchPeople(EvvaRexEntities context, string filter, List<Merlin_Contratos> ListaBase = null)
        {
            var db = context;
            if (!string.IsNullOrWhiteSpace(filter) && (filter.Contains(' ') | filter.Length > 3))
            {
                filter = filter.ToUpper();
                List<Merlin_Contratos> items = null;
                var primerfiltro = "";
                var filtrosParciales = filter.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                if (!string.IsNullOrEmpty(filter))
                {
                    primerfiltro = filtrosParciales[0];
                }




                if (ListaBase != null)
                {
                    var filteredList2 = ListaBase.Where(i => i.StrSearchKey.Contains(primerfiltro))
                        .OrderBy(x => x.StrNombreUsuario);

                    items = filteredList2.ToList();
                }
                else
                {
                    try
                    {
                        // AsParallel turns the rest into a PLINQ query, so rows are filtered and
                        // sorted in memory on several threads. A failure may then arrive wrapped
                        // in an AggregateException, which the catch filter unwraps.
                        var filteredList2 = db.Merlin_Contratos.AsParallel().Where(i => i.StrSearchKey.Contains(primerfiltro))
                            .OrderBy(x => x.StrNombreUsuario);
                        items = filteredList2.ToList();

                    }
                    catch (Exception x) when (x is System.Data.Entity.Core.EntityException || (x is AggregateException && ((AggregateException)x).Flatten().InnerExceptions.Any(e => e is System.Data.Entity.Core.EntityException)))
                    {
                        // Only entity errors are caught. Each becomes one placeholder whose
                        // StrSearchKey and StrNombreUsuario hold the message cut to 254
                        // characters, so a 300-character message keeps its first 254.
                        var exception = new EvvaRexException(Errores.TERCERO_ErrorBuscando, x);
                        var respuestaObjetoError = new Merlin_Contratos();
                        var message = exception.Message;
                        int maxLength = message.Length < 254 ? message.Length : 254;
                        respuestaObjetoError.StrSearchKey = message.Substring(0, maxLength);

                        respuestaObjetoError.StrNombreUsuario = respuestaObjetoError.StrSearchKey;
                        items = new List<Merlin_Contratos>();
                        items.Add(respuestaObjetoError);
                    }
                }

                // The placeholder also goes through this narrowing and survives only if its
                // message contains the further words.
                foreach (var filtroActual in filtrosParciales)
                {
                    if (filtroActual != primerfiltro)
                    {
                        var resultado = items.Where(i => i.StrSearchKey.Contains(filtroActual));
                        items = resultado.ToList();
                    }
                }
                return items;
            }
            else
            {
                return new List<Merlin_Contratos> { };
            }

        }


        
    }
}
