/*
 * Holds one schema section row as a list of EvvaRexSchemaItem entries; the list starts null.
 */
using System.Collections.Generic;

namespace EvvaRex.BussinessObjects.FilesBO.Schema;

public class SchemaSectionRow
{
    public List<EvvaRexSchemaItem> Items { get; set; }
}
