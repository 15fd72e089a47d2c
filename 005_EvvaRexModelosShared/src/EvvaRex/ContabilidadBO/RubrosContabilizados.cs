/*
 * Keeps a running decimal total for each accounting category, keyed by fixed string names. The
 * constructor seeds one zero-valued RubroContabilizado for each of the twelve name properties,
 * SetValue adds an amount to the matching entry, and GetValue reads it back. Eleven of the names
 * equal IContabilizar method names, such as ContabilizarItems; AjusteAlPeso does not.
 */
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.ContabilidadBO
{
    public class RubrosContabilizados
    {
        /// <summary>
        /// Expression-bodied, so each read returns the same literal; these twelve strings are the
        /// only keys the lookups below can find.
        /// </summary>
        public string AnticiposComoDescuentos => "ContabilizarDeduccionesComoAnticipos";
        public string Anticipos => "ContabilizarAnticipos";
        public string Items => "ContabilizarItems";
        public string Deducciones => "ContabilizarDeducciones";
        public string Retenciones => "ContabilizarRetenciones";
        public string Impuestos => "ContabilizarImpuestos";
        public string CajaBancos => "ContabilizarCajaBancos";
        public string Diferidos => "ContabilizarDiferidos";
        public string Cartera => "ContabilizarCartera";
        public string Anulado => "ContabilizarAnulado";
        public string Materiales => "ContabilizarMateriales";
        public string AjusteAlPeso => "AjusteAlPeso";
        public List<RubroContabilizado> Rubros { get; set; }

        public RubrosContabilizados()
        {
            Rubros = new List<RubroContabilizado>();

            Rubros.Add(new RubroContabilizado(AnticiposComoDescuentos));
            Rubros.Add(new RubroContabilizado(Anticipos));
            Rubros.Add(new RubroContabilizado(Items));
            Rubros.Add(new RubroContabilizado(Deducciones));
            Rubros.Add(new RubroContabilizado(Retenciones));
            Rubros.Add(new RubroContabilizado(Impuestos));
            Rubros.Add(new RubroContabilizado(CajaBancos));
            Rubros.Add(new RubroContabilizado(Diferidos));
            Rubros.Add(new RubroContabilizado(Cartera));
            Rubros.Add(new RubroContabilizado(Anulado));
            Rubros.Add(new RubroContabilizado(Materiales));
            Rubros.Add(new RubroContabilizado(AjusteAlPeso));
        }

        /// <summary>
        /// Accumulates instead of overwriting: calling SetValue(Items, 100) twice leaves Valor at
        /// 200. First() throws InvalidOperationException for a name that was not seeded in the
        /// constructor.
        /// </summary>
        public void SetValue(string Rubro, decimal value)
        {
            Rubros.Where(x => x.Nombre == Rubro).First().Valor += value;
        }
        /// <summary>
        /// Returns the accumulated total, or zero if nothing was added; an unknown name throws, as
        /// in SetValue.
        /// </summary>
        public decimal GetValue(string Rubro)
        {
            return Rubros.Where(x => x.Nombre == Rubro).First().Valor;
        }
    }

    public class RubroContabilizado
    {
        public string Nombre { get; set; }
        public decimal Valor { get; set; }

        public RubroContabilizado(string nombre)
        {
            Nombre = nombre;
            // Starting at zero gives SetValue's += a defined base.
            Valor = decimal.Zero;
        }
    }
}
