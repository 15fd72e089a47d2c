/*
 * Event arguments that carry one EvvaRexSchemaItem, set by the constructor and still settable
 * afterwards.
 */
#region Usings

using System;

#endregion

namespace EvvaRex.BussinessObjects.FilesBO.Schema
{
    public class SchemaValueChangedEventArgs:EventArgs
    {
        public SchemaValueChangedEventArgs(EvvaRexSchemaItem item)
        {
            this.Item = item;
        }

        public EvvaRexSchemaItem Item { get; set; }
    }
}
