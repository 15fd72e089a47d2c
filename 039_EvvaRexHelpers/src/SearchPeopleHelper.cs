/*
 * Searches Merlin_vw_TercerosInfoBasica word by word against StrSearchKey, keeping state on the
 * instance. SearchPeople takes the first word's matches from the cache or through PrimerFiltro,
 * which queries and replaces the cache. It then narrows the result in memory by the other words
 * and leaves it in filteredList.
 */
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.EntityClient;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Helpers
{
    /// <summary>
    /// Keeps the database result of the first word in ListaBase, so later searches on the same
    /// instance whose first word contains that word filter the cached list instead of querying again.
    /// </summary>
    public class SearchPeopleHelper
    {
        /// <summary>
        /// Set together with ListaBaseFiltro, only after a successful query.
        /// </summary>
        List<Merlin_vw_TercerosInfoBasica> ListaBase { get; set; }
        string ListaBaseFiltro { get; set; }

        public List<Merlin_vw_TercerosInfoBasica> filteredList { get; set; }
        public List<Merlin_vw_TercerosInfoBasica> SearchPeople(EvvaRexEntities context, string filter)
        {
            // This needs a space or more than five characters, so "ABCDE" clears the cache and
            // returns an empty list.
            if (!string.IsNullOrWhiteSpace(filter) && (filter.Contains(' ') | filter.Length > 5))
            {
                filter = filter.ToUpper();
                var primerfiltro = "";                
                var filtrosParciales = filter.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (!string.IsNullOrEmpty(filter))
                {
                    primerfiltro = filtrosParciales[0];
                }


                // With a cached list that holds every match of the first word, the first word is
                // applied in memory and the cache itself stays unchanged.
                if (ListaBase != null && primerfiltro.Contains(ListaBaseFiltro))
                {
                    // With JUAN cached, the first word JUANA contains JUAN, so its matches lie
                    // within the cache. The null check keeps an unset ListaBaseFiltro from being
                    // read.
                    var filteredList2 = ListaBase.Where(i => i.StrSearchKey.Contains(primerfiltro))
                    .OrderBy(x => x.StrNombreUsuario);

                    filteredList = filteredList2.ToList();
                }
                else
                    PrimerFiltro(primerfiltro, context);
                // Each word other than the first yields a new list, so this loop never changes the
                // cache.
                foreach (var filtroActual in filtrosParciales)
                {
                    if (filtroActual != primerfiltro)
                    {
                        var resultado = filteredList.Where(i => i.StrSearchKey.Contains(filtroActual));
                        filteredList = resultado.ToList();
                    }
                }
                return filteredList;
            }
            else
            {
                ListaBase = null;
                return new List<Merlin_vw_TercerosInfoBasica>(); ;
            }

        }        
        /// <summary>
        /// Works synchronously, so filteredList is set before SearchPeople narrows it.
        /// </summary>
        Task PrimerFiltro(string primerfiltro, EvvaRexEntities context)
        {
            var db = context;
            var filteredList2 = db.Merlin_vw_TercerosInfoBasica.Where(i => i.StrSearchKey.Contains(primerfiltro))
                     .OrderBy(x => x.StrNombreUsuario);
            try
            {
                decimal coun = filteredList2.Count();
                filteredList = filteredList2.ToList();
                // The cache and the result share one list here, which stays intact because
                // narrowing reassigns filteredList.
                ListaBase = filteredList; 
                ListaBaseFiltro = primerfiltro;
                


            }
            catch (System.Data.Entity.Core.EntityException x)
            {
                // An entity error keeps the old cache and turns the result into one placeholder
                // holding the message cut to 254 characters.
                var exception = new EvvaRexException(Errores.TERCERO_ErrorBuscando, x);
                var respuestaObjetoError = new Merlin_vw_TercerosInfoBasica();
                var message = exception.Message;
                int maxLength = message.Length < 254 ? message.Length : 254;
                respuestaObjetoError.StrSearchKey = message.Substring(0, maxLength);

                respuestaObjetoError.StrNombreUsuario = respuestaObjetoError.StrSearchKey;
                filteredList = new List<Merlin_vw_TercerosInfoBasica>();
                filteredList.Add(respuestaObjetoError);
                

            }

            return null;

        }

      
    }
}
