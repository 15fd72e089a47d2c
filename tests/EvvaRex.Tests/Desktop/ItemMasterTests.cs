using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.BussinessObjects.Options;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tests.DataRepos;
using Xunit;

namespace EvvaRex.Tests.Desktop
{
    /// <summary>
    /// The item master screen (025's ItemVM) holds 004's item feature set and validates each edited field of the item
    /// through FeatureValidationBase, which saves the item only when no check failed. The recording connection refuses
    /// transactions, so a save attempt would fail these tests.
    /// </summary>
    public class ItemMasterTests
    {
        static Merlin_ConceptosFacturacion Item(string descripcion) =>
            new Merlin_ConceptosFacturacion { NumIdConcepto = 5, StrDescripcionConcepto = descripcion, BitExento_Excluido = 1 };

        [Fact]
        public async Task An_item_edited_without_a_description_is_not_saved()
        {
            var db = new RecordingConnection();
            var item = Item(" \r\n");

            await FeatureValidationBase<Merlin_ConceptosFacturacion>.ValidateAsync(item, ItemFuncs.GetItemStandardFeatureSet(db.Context),
                nameof(Merlin_ConceptosFacturacion.StrDescripcionConcepto), db.Context);

            Assert.Contains(item.EstadoValidar.ListaInconsistencias, x => x.ErrorCode == Errors.ITEMS_NecesitaDescripcion.ErrorCode);
            Assert.DoesNotContain(db.Log, x => x.Sql.TrimStart().ToLower().StartsWith("insert") || x.Sql.TrimStart().ToLower().StartsWith("update"));
        }

        [Fact]
        public async Task A_description_that_another_item_holds_is_refused_and_the_items_own_is_not()
        {
            // The description check reads the item holding that description: item 9, then the edited item 5 itself.
            var db = new RecordingConnection().Answer("NumIdConcepto", 9m);
            var ajena = Item("Camisa");
            var featureSet = ItemFuncs.GetItemStandardFeatureSet(db.Context);
            featureSet.Modo = ModoProcesamiento.Proactivo;

            await new FeatureValidationBase<Merlin_ConceptosFacturacion>().Validate(ajena, featureSet, nameof(Merlin_ConceptosFacturacion.StrDescripcionConcepto), db.Context);
            db.Answer("NumIdConcepto", 5m);
            var propia = Item("Camisa");
            await new FeatureValidationBase<Merlin_ConceptosFacturacion>().Validate(propia, featureSet, nameof(Merlin_ConceptosFacturacion.StrDescripcionConcepto), db.Context);

            Assert.Contains(ajena.EstadoValidar.ListaInconsistencias, x => x.ErrorCode == Errors.ITEMS_DescripcionExiste.ErrorCode);
            Assert.DoesNotContain(propia.EstadoValidar.ListaInconsistencias, x => x.ErrorCode == Errors.ITEMS_DescripcionExiste.ErrorCode);
        }

        [Fact]
        public async Task A_new_item_is_not_in_use()
        {
            Assert.False(await ItemFuncs.ItemEnUso(0m, new RecordingConnection().Context));
        }
    }
}
