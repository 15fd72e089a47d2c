/*
 * Checks shared helpers: document ids and zero padding from Utilidades, concept-code
 * classification from EnumConverters, and receivable-type codes with their debit or credit nature
 * from Constantes.
 */
using System;
using EvvaRex.Common.Proccess;
using EvvaRex.Modelos.Shared.Enums;
using Xunit;

namespace EvvaRex.Tests.Common
{
    public class CommonTests
    {
        [Fact]
        public void A_document_id_is_company_prefix_and_number_zero_padded()
        {
            // Company 7 is padded to three digits, the type 'FV' is left-padded with zeros to five
            // characters, and the number 123 is padded to seventeen digits.
            Assert.Equal("007" + "000FV" + "00000000000000123", Utilidades.DocId(7, "FV", 123m));
        }

        [Fact]
        public void FillZeros_trims_first_pads_on_the_chosen_side_and_never_cuts()
        {
            // ' 12 ' is trimmed to '12' before padding, and with no position given the zeros go on
            // the right.
            Assert.Equal("12000", Utilidades.FillZeros(" 12 ", 5));
            Assert.Equal("00012", Utilidades.FillZeros("12", 5, Position.Left));
            // A value longer than the width comes back whole.
            Assert.Equal("123456", Utilidades.FillZeros("123456", 5, Position.Left));
        }

        // The enum converters of 032 are built once, from 005.
        [Fact]
        public void Concept_codes_classify_as_sales_purchases_or_the_rest_and_unknown_codes_throw()
        {
            // Each known code maps to its class number and null falls into class 3. An
            // unrecognised code throws a plain Exception.
            Assert.Equal(1, EnumConverters.ClasificacionTransaccional("NotAC"));
            Assert.Equal(2, EnumConverters.ClasificacionTransaccional("AntiP"));
            Assert.Equal(3, EnumConverters.ClasificacionTransaccional(null));
            Assert.Throws<Exception>(() => EnumConverters.ClasificacionTransaccional("Compra"));
        }

        [Fact]
        public void Receivable_type_codes_round_trip_and_natures_are_fixed()
        {
            // Every listed type turns into its code and back again, even with spaces around the
            // code. An unknown code such as 'ZZ' gives Indefinido instead of throwing.
            foreach (TipoCartera tipo in new[] { TipoCartera.CxCCuentaPorCobrar, TipoCartera.CxCAnticipo, TipoCartera.CxCNota, TipoCartera.CxCOtrosIngresos,
                                                 TipoCartera.CxPCuentaPorPagar, TipoCartera.CxPAnticipo, TipoCartera.CxPNotaPorAplicar, TipoCartera.CxPOtrosEgresos })
                Assert.Equal(tipo, Constantes.StrTipoCarteraToEnum($" {Constantes.TipoCarteraToString(tipo)} "));
            Assert.Equal(TipoCartera.Indefinido, Constantes.StrTipoCarteraToEnum("ZZ"));

            Assert.Equal(Constantes.NaturalezaDbCr.Credito, Constantes.NaturalezaTipoCartera(TipoCartera.CxCAnticipo));
            Assert.Equal("D", Constantes.NaturalezaDbCrToString(Constantes.NaturalezaTipoCartera(TipoCartera.CxPAnticipo)));
            // Indefinido has no nature, so asking for one throws.
            Assert.Throws<Exception>(() => Constantes.NaturalezaTipoCartera(TipoCartera.Indefinido));
        }
    }
}
