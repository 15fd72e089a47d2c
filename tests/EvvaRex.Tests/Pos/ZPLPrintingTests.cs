/*
 * Tests that BuildZPL joins one filled copy of a ZPL template per item, replacing each ***Name***
 * placeholder with the item's property value.
 */
using System.Collections.Generic;
using EvvaRex.Pos.Labeling;
using Xunit;

namespace EvvaRex.Tests.Pos
{
    public class ZPLPrintingTests
    {
        [Fact]
        public void BuildZPL_fills_one_copy_of_the_template_per_item()
        {
            // The first constructor argument is the quantity that appears as x2 and x1; the prices
            // 5m and 6m have no placeholder in this template.
            var items = new List<ItemLabelInfo> { new(2, "770123", "Cafe", 5m), new(1, "770456", null, 6m) };

            var zpl = ZPLPrinting.BuildZPL(items, "^XA^FD***StrCodBarras***^FS^FD***StrDescripcionConcepto*** x***NumCantidad***^FS***Otro***^XZ");

            // A null value empties its placeholder; a placeholder naming no property stays.
            Assert.Equal("^XA^FD770123^FS^FDCafe x2^FS***Otro***^XZ^XA^FD770456^FS^FD x1^FS***Otro***^XZ", zpl);
        }
    }
}
