/*
 * Two data holders: ResultadoProyeccion carries EvvaRex_CuentaCorriente_Cuotas rows plus two
 * amounts, and InfoCartera carries interface-typed headers and detail lines; every list starts
 * null.
 */
using System.Collections.Generic;
using Modelos = EvvaRex.Modelos.Shared;

namespace EvvaRex.BussinessObjects.DataRepository
{
    public class ResultadoProyeccion
    {
        public List<Modelos.Shared.Transaccional.EvvaRex_CuentaCorriente_Cuotas> Cuotas { get; set; }

        public decimal CuotaInicial { get; set; }

        public decimal ValorCuotasAdicionales { get; set; }
    }

    public class InfoCartera
    {
        public List<Modelos.Shared.Cartera.IDocCarteraSettings> Encabezados { get; set; }

        public List<Modelos.Shared.Cartera.IDetalleMovCartera> Detalle { get; set; }
    }
}
