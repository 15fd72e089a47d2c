/*
 * Posts the lines of a purchase document to accounts payable. Service items and deductions are
 * each recorded as credit entries through the inherited CausarRegistro. Each line's result is
 * joined into the shared EstadoCausacion.
 */
using static EvvaRex.Modelos.Shared.Enums.Constantes;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Attributes;
using EvvaRex.Modelos.Shared.Base;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Modelos.Shared.Enums;
using System.Data.Entity;

namespace EvvaRex.ContabilidadBO
{
    public class CausacionCompras : CausarDocumentoBase
    {
        public override void ItemsServicios(List<Merlin_Movimientos> ListaItems)
        {
            foreach (var item in ListaItems)
            {
                EstadoCausacion.Join(CausarRegistro(item, NaturalezaDbCr.Credito, TipoCartera.Cuentasporpagar, db));
            }
        }

        /// <summary>
        /// Deductions take the same credit and payable path as service items; only the line
        /// selection made by CausarDocumento differs.
        /// </summary>
        public override void Deducciones(List<Merlin_Movimientos> ListaItems)
        {
            foreach (var item in ListaItems)
            {
                EstadoCausacion.Join(CausarRegistro(item, NaturalezaDbCr.Credito, TipoCartera.Cuentasporpagar, db));
            }
        }
    }
}
