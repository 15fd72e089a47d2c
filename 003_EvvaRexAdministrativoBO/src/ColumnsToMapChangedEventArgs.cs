/*
 * Event arguments that hand an AsyncObservableCollection of ExcelColumnParms, given at
 * construction, to event handlers.
 */
using EvvaRex.Administrativo.BO.Import;
using EvvaRex.Modelos.Shared.Base;
using System;


namespace EvvaRex.Administrativo.BO
{
    public class ColumnsToMapChangedEventArgs: EventArgs
    {
        public ColumnsToMapChangedEventArgs(AsyncObservableCollection<ExcelColumnParms> columns)
        {
            Columns = columns;
        }

        /// <summary>
        /// Public setter lets any handler replace the collection.
        /// </summary>
        public AsyncObservableCollection<ExcelColumnParms> Columns { set; get; }


    }
}
