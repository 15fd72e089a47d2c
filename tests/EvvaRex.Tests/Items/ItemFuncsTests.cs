using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tests.DataRepos;
using Xunit;

namespace EvvaRex.Tests.Items
{
    public class ItemFuncsTests
    {
        [Fact]
        public async Task An_additional_barcode_is_looked_up_among_the_other_items()
        {
            var db = new RecordingConnection().Answer("NumidConcepto", 9m);
            var codigo = new Merlin_ConceptosFacturacion_Ean13 { NumidConcepto = 5, StrCodBarras = "7701234567890" };

            await ItemFuncs.CodigoDeBarrasAdicionalExiste(codigo, db.Context);

            Assert.Contains(codigo.EstadoValidar.ListaInconsistencias, x => x.ErrorCode == Errors.ITEMS_CodigoDeBarrasAsociadoAOtroItem.ErrorCode);
            Assert.Matches(@"NumIdConcepto\s*(<>|!=)", db.Last.Sql);
        }

    }
}
