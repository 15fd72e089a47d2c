/*
 * Groups a document type with its resolutions and decides which resolution is in force.
 * GetResolucionValida prefers an active, non-obsolete entry and otherwise promotes the oldest
 * non-obsolete one, and Obsoletizar retires entries and then reselects. The ValidarConsecutivo
 * overloads all feed a consecutive number and a date into the last overload, which checks both
 * against one resolution's ranges. Resoluciones must be set before any call, because every method
 * enumerates it and LINQ throws on a null source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.BussinessObjects.DataRepository;

namespace EvvaRex.BussinessObjects.ServiciosPublicosBO.ClasesAuxiliares
{
    public class ResolucionesXDocumentoClass
    {
        public Merlin_TiposDocumentos TipoDocumento { get; set; }
        public List<Merlin_TiposDocumentos_Resoluciones> Resoluciones { get; set; }

        public Merlin_TiposDocumentos_Resoluciones GetResolucionValida()
        {
            // The first pass keeps list order, so when several entries are active and
            // non-obsolete, the earliest in the list wins.
            var res = Resoluciones.Where(x => !x.BitObsoleta && x.BitActiva).FirstOrDefault();
            if (res == null)
            {
                // Fallback picks the oldest non-obsolete entry by DatFechaResolucion and flags it
                // active in memory only. It returns null when every entry is obsolete or the list
                // is empty.
                res = Resoluciones.Where(x => !x.BitObsoleta)
                    .OrderBy(o => o.DatFechaResolucion).FirstOrDefault();
                if (res != null) { res.BitActiva = true; }
            }
            return res;
        }

        public Merlin_TiposDocumentos_Resoluciones Obsoletizar(int idResolucion)
        {
            // ToList collects the matches before they are changed. Every entry with that id is
            // retired, and an unknown id changes nothing before the reselection.
            Resoluciones.Where(x => x.IntIdResolucion == idResolucion).ToList().ForEach((res) => { res.BitActiva = false; res.BitObsoleta = true; });
            return GetResolucionValida();
        }

        /// <summary>
        /// Checks the current consecutive against the active authorization using the server date.
        /// False when no authorization is active.
        /// </summary>
        public bool ValidarConsecutivo(decimal numDocumento, DateTime fecha, DapperContext context)
        {
            var resA = Resoluciones.Where(x => x.BitActiva).FirstOrDefault();
            // && short-circuits, so the server date is only fetched when an active resolution
            // exists.
            return resA != null && ValidarConsecutivo(resA, TipoDocumento.NumConsecutivoActual, SrvFuncs.NowOnServer(context));
        }

        public bool ValidarConsecutivo(Merlin_TiposDocumentos_Resoluciones resolucion, DateTime fechaDoc, DapperContext context)
        {
            return ValidarConsecutivo(resolucion, TipoDocumento.NumConsecutivoActual, SrvFuncs.NowOnServer(context));
        }

        /// <summary>
        /// Checks the number the next document would take: with a current value of 999 and a final
        /// value of 1000, 1000 passes; once the current value reaches 1000, 1001 fails.
        /// </summary>
        public bool ValidarConsecutivo(Merlin_TiposDocumentos_Resoluciones resolucion, DapperContext context)
        {
            return ValidarConsecutivo(resolucion, TipoDocumento.NumConsecutivoActual + 1, SrvFuncs.NowOnServer(context));
        }

        public bool ValidarConsecutivo(Merlin_TiposDocumentos_Resoluciones resolucion, decimal consecutivo, DateTime fechaDoc)
        {
            // Zero becomes 1, so a type that has not issued a document yet is validated against a
            // range starting at 1.
            consecutivo = (consecutivo == 0) ? 1 : consecutivo;
            // The document date and both resolution dates go through the same InicioDelDia
            // normalization, so the comparisons are made on like values.
            fechaDoc = fechaDoc.InicioDelDia();
            // All four bounds are inclusive.
            var salida = consecutivo >= resolucion.NumConsecutivoInicialResolucion &&
                         consecutivo <= resolucion.NumConsecutivoFinalResolucion &&
                         fechaDoc >= resolucion.DatFechaResolucion.InicioDelDia() &&
                         fechaDoc <= resolucion.DatFechaCaducidad.InicioDelDia();
            return salida;
        }

    }
}
