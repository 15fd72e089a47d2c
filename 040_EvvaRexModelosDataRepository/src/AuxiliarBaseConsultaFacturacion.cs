/*
 * Plain parameter carriers with no database access. The main class collects a contract id, module,
 * generating user and date, inventory movement, warehouse, transactional concept, seller and
 * costs, all filled in one constructor call. The other three classes pair one price setting with a
 * list of tax settings for a tax calculation.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using System;

namespace EvvaRex.Modelos.DataRepository
{
    public class AuxiliarBaseConsultaFacturacion
    {
        public AuxiliarBaseConsultaFacturacion()
        {
        }
        public AuxiliarBaseConsultaFacturacion(decimal numIdContrato, Modules intIdModulo, string strUsuarioGenera, DateTime datFechaGenera,int intIdMovimientoInv, int intIdBodega, int intIdConceptoTransaccional, decimal idTerceroAlias = 0, decimal? numIdTerceroVendedor = null, decimal numCostoUnitaro =0 , decimal numCostoTotal=0)
        {
            // An alias id of 0, which is also the default, falls back to the contract id. For
            // example, numIdContrato 500 with no alias gives IdTerceroAlias 500, while an alias of
            // 77 keeps 77.
            if(idTerceroAlias == 0)
                IdTerceroAlias = numIdContrato;
            else
                IdTerceroAlias = idTerceroAlias;
            NumIdContrato = numIdContrato;
            // Only the enum's integer value is stored, so readers get an int, not a Modules value.
            IntIdModulo = (int)intIdModulo;
            StrUsuarioGenera = strUsuarioGenera;
            DatFechaGenera = datFechaGenera;
            IntIdMovimientoInv = intIdMovimientoInv;
            IntIdBodega = intIdBodega;
            NumCostoUnitaro = numCostoUnitaro;
            NumCostoTotal = numCostoTotal;
            IntIdConceptoTransaccional = intIdConceptoTransaccional;
            NumIdTerceroVendedor = numIdTerceroVendedor;
        }
        /// <summary>
        /// Starts as a fresh EstadoProceso, so it is not null after either constructor unless a
        /// caller sets it to null.
        /// </summary>
        public EstadoProceso EstadoValidar { get; set; } = new EstadoProceso();
        /// <summary>
        /// Not set by either constructor; it stays null until assigned.
        /// </summary>
        public string StrIdDocumento { get; set; }
        public decimal NumIdContrato { get; set; }
        public decimal IdTerceroAlias { get; set; }
        public int IntIdModulo { get; set; }
        public string StrUsuarioGenera { get; set; }
        public DateTime DatFechaGenera { get; set; }
        public decimal NumCostoUnitaro { get; set; }
        public decimal NumCostoTotal { get; set; }
        public decimal? NumIdTerceroVendedor { get; set; }
        public  int IntIdMovimientoInv { get; set; }

        public int IntIdConceptoTransaccional { get; set; }
        public int IntIdBodega { get; set; }
        
    }
    /// <summary>
    /// Impuestos has no initializer and stays null until a caller assigns a list.
    /// </summary>
    public class ParametrosCalculoImpuestos
    {
        public ParametrosPrecio Precio { get; set; }
        public System.Collections.Generic.List<ParametrosPrecioImpuesto> Impuestos { get; set; }
    }

    public class ParametrosPrecio
    {
        public decimal NumIdConcepto { get; set; }

        public decimal NumValorFacturacion { get; set; }

        public bool BitImpuestosIncluidos { get; set; }
    }

    public class ParametrosPrecioImpuesto
    {
        public decimal NumIdConcepto_Impuesto { get; set; }

        public decimal NumTasaImpuesto { get; set; }

        public string StrTipoBase { get; set; }
    }
}
