/*
 * Groups a document type with its resolutions, then picks and checks the resolution used to number
 * its documents. GetResolucionValida returns an active, non-obsolete resolution or else activates
 * the earliest-dated non-obsolete one. Obsoletizar retires a resolution by id and then asks for
 * the next valid one. All the ValidarConsecutivo overloads end in the three-argument form, which
 * tests a consecutive and a date against a resolution's number range and date window. Resoluciones
 * and TipoDocumento must be set before any call.
 */
using EvvaRex.Helpers;
using EvvaRex.Modelos.Transaccional;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.ServiciosPublicosBO.ClasesAuxiliares
{
    public class ResolucionesXDocumentoClass
    {
        public EvvaRex.Modelos.Transaccional.Merlin_TiposDocumentos TipoDocumento { get; set; }

        public List<Modelos.Transaccional.Merlin_TiposDocumentos_Resoluciones> Resoluciones { get; set; }

        public Modelos.Transaccional.Merlin_TiposDocumentos_Resoluciones GetResolucionValida()
        {
            // An active, non-obsolete resolution wins. If there are several, list order decides,
            // since nothing is sorted here.
            var resolucion = Resoluciones.Where(x => !x.BitObsoleta && x.BitActiva).FirstOrDefault();
            if(resolucion is null)
            {
                // Fallback: take the earliest DatFechaResolucion among the non-obsolete
                // resolutions, whatever their BitActiva. If none remain, null is returned.
                resolucion = Resoluciones
                .Where(x => !x.BitObsoleta)
                .OrderBy(o => o.DatFechaResolucion)
                .FirstOrDefault();
                if (resolucion != null)
                {
                    // Marks the fallback active in memory only, so a later call finds it through
                    // the first query.
                    resolucion.BitActiva = true;
                }
            }
            return resolucion;
        }

        public Modelos.Transaccional.Merlin_TiposDocumentos_Resoluciones Obsoletizar(int idResolucion)
        {
            // Retires every resolution with that id. An unknown id changes nothing, yet a valid
            // resolution is still returned.
            Resoluciones.Where(x => x.IntIdResolucion == idResolucion).ToList().ForEach(res => {
                res.BitActiva = false;
                res.BitObsoleta = true;
            
            });
            // If the retired resolution was the active one, this call promotes the earliest-dated
            // remaining non-obsolete resolution.
            return GetResolucionValida();
        }

        /// <summary>
        /// Uses the first active resolution together with the current consecutive number and the
        /// server date; with no active resolution it is false. numDocumento and fecha do not take
        /// part.
        /// </summary>
        public bool ValidarConsecutivo(decimal numDocumento, DateTime fecha)
        {
            var resolucion = Resoluciones.Where(x => x.BitActiva).FirstOrDefault();
            return resolucion != null && ValidarConsecutivo(resolucion, TipoDocumento.NumConsecutivoActual, FechasHelper.SrvDate());
                
        }

        /// <summary>
        /// Gives the same result as the one-argument overload, because fechaDoc does not take part.
        /// </summary>
        public bool ValidarConsecutivo(Merlin_TiposDocumentos_Resoluciones resolucion, DateTime fechaDoc)
        {
            return ValidarConsecutivo(resolucion, TipoDocumento.NumConsecutivoActual, FechasHelper.SrvDate());
        }
        public bool ValidarConsecutivo(Merlin_TiposDocumentos_Resoluciones resolucion)
        {
            return ValidarConsecutivo(resolucion, TipoDocumento.NumConsecutivoActual, FechasHelper.SrvDate());
        }

        /// <summary>
        /// Core check, which the other overloads call with the document type's current consecutive
        /// and the server date.
        /// </summary>
        public bool ValidarConsecutivo(Merlin_TiposDocumentos_Resoluciones resolucion, decimal consecutivo, DateTime fechaDoc)
        {

            // A consecutive of 0 is checked as 1, so a type with no documents yet needs 1 to fall
            // inside the range.
            if(consecutivo == 0)
            {
                consecutivo = 1;
            }

            // Both the document date and the resolution dates go through IncioDelDia before the
            // comparison.
            fechaDoc = FechasHelper.IncioDelDia(fechaDoc);

            // Both bounds are inclusive: with a range of 1 to 500, 500 passes and 501 fails.
            // DatFechaCaducidad.Value throws if the resolution has no expiry date.
            return consecutivo >= resolucion.NumConsecutivoInicialResolucion
                && consecutivo <= resolucion.NumConsecutivoFinalResolucion
                && fechaDoc >= FechasHelper.IncioDelDia(resolucion.DatFechaResolucion)
                && fechaDoc <= FechasHelper.IncioDelDia(resolucion.DatFechaCaducidad.Value);
        }
    }
}
