/*
 * Declares two two-valued enums, ForzarCalculoImpuestoIncluido (Si or No) and TipoIdTercero
 * (IdTercero or NumeroContrato), with no logic of their own.
 */
using System.Data.Entity;
using EvvaRex.Modelos.Transaccional;
using System.Data.Entity.Migrations;
using EvvaRex.Common.Enums;

namespace EvvaRex.BussinessObjects
{
    public enum ForzarCalculoImpuestoIncluido
    {
        Si,
        No
    }

    public enum TipoIdTercero
    {
        IdTercero,
        NumeroContrato
    }
}
