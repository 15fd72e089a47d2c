/*
 * Pairs a section header item with its child items and groups those items into layout rows,
 * treating each item's TitleWidth title property as a share of a row width of 100.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.Generic;

namespace EvvaRex.BussinessObjects.FilesBO.Schema
{
    /// <summary>
    /// Intermedio entre el contenedor de esquema y cada elemento (Items)
    /// </summary>
    public class EvvaRexSchemaSection : BaseModel
    {
        #region Properties

        private EvvaRexSchemaItem _Section;

        public EvvaRexSchemaItem Section
        {
            get { return _Section; }
            set { SetProperty(ref _Section, value); }
        }

        private List<EvvaRexSchemaItem> _Items;

        public List<EvvaRexSchemaItem> Items
        {
            get { return _Items; }
            set { SetProperty(ref _Items, value); }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Agrupa los items en filas.
        /// </summary>
        /// <returns>
        /// Lista de filas
        /// </returns>
        public List<SchemaSectionRow> GetRows()
        {
            List<SchemaSectionRow> rows = new List<SchemaSectionRow>();
            SchemaSectionRow currentRow = null;
            int currentWidth = 0;
            foreach (var item in Items)
            {
                int TitleWidth = item.GetTitlePropValue<int>("TitleWidth");
                // A new row starts when the next width would pass 100. Widths 40, 50, 30 give rows
                // [40, 50] and [30], a total of exactly 100 still fits, a missing TitleWidth
                // counts as 0, and no items give an empty list.
                if (currentWidth + TitleWidth > 100 || currentRow == null)
                {
                    // crear una nueva fila
                    currentRow = new SchemaSectionRow();
                    currentRow.Items = new List<EvvaRexSchemaItem>();
                    rows.Add(currentRow);
                    currentWidth = 0;
                }
                currentRow.Items.Add(item);
                currentWidth += TitleWidth;
            }
            return rows;
        }
        #endregion
    }
}
