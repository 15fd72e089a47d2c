/*
 * Splits a piece count of one packing type into whole bundles (Lios) and loose pieces (Sueltas),
 * and expresses the count in fulls (FullsEq). The constructor calls CalcularLios at once; after
 * changing Cantidad or TipoEmpaque, a caller must call it again.
 */
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using System;

namespace EvvaRex.Modelos.Shared.Engine
{
    public class EmbalajeTransporte
    {
        public EmbalajeTransporte(EvvaRex_TipoEmpaque TipoEmp, decimal cantidad, Liar liar)
        {
            TipoEmpaque = TipoEmp;
            Cantidad = cantidad;
            CalcularLios(liar);
        }

        public void CalcularLios(Liar liar)
        {
            // The results are reset first, so a repeated call starts from zero.
            Lios = 0;
            Sueltas = 0;
            FullsEq = 0;

            // Bundling happens only when the type allows it and liar is not Liar.No; every other
            // case leaves all pieces loose.
            if (!TipoEmpaque.SePuedeLiar)
            {
                Lios = 0;
                Sueltas = Cantidad;
            }
            else
            {
                if (liar == Liar.No)
                {
                    Lios = 0;
                    Sueltas = Cantidad;
                }
                else
                {
                    // AHORA SE LIA POR SUS LUEGO HAY QUE REINSERTAR EL FULL
                    if (Cantidad >= (decimal)TipoEmpaque.EquivalenciaFull)
                    {
                        // Example: with EquivalenciaFull 12 and Cantidad 30, Lios is 2, Sueltas is
                        // 30 - 24 = 6 and FullsEq is 2.5.
                        Lios = Math.Floor(Cantidad / (decimal)TipoEmpaque.EquivalenciaFull);
                        Sueltas = Cantidad - (Lios* (decimal)TipoEmpaque.EquivalenciaFull);
                    }
                    else
                    {
                        Lios = 0;
                        Sueltas = Cantidad;
                    }
                }
            }
            
            // Computed in every branch, so an unbundled quantity still reports its fulls.
            // EquivalenciaFull must not be zero, or the decimal division throws.
            FullsEq = Cantidad / (decimal)TipoEmpaque.EquivalenciaFull;
            PiezasReal = Cantidad;
        }

        public EvvaRex_TipoEmpaque TipoEmpaque { get; set; }

        public decimal Cantidad { get; set; }

        public decimal Lios { get; set; }

        public decimal Sueltas { get; set; }

        public decimal FullsEq { get; set; }

        public decimal PiezasReal { get; set; }
    }
}
