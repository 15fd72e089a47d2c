using System;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Engine
{
    /// <summary>
    /// The orders a packing guide carries (added by their id), with the one the screen shows, and
    /// the validation the screen runs after a change.
    /// </summary>
    public partial class EngineDocument
    {
        private EngineCollection<Merlin_MovimientoDocumentos_Pedidos_Enc> _DetailPedidosEmpaque = new EngineCollection<Merlin_MovimientoDocumentos_Pedidos_Enc>();

        /// <summary>
        /// The orders of the guide; CurrentItem is the one last added.
        /// </summary>
        public EngineCollection<Merlin_MovimientoDocumentos_Pedidos_Enc> DetailPedidosEmpaque
        {
            get => _DetailPedidosEmpaque;
            set => SetProperty(ref _DetailPedidosEmpaque, value);
        }

        /// <summary>
        /// Reads the row of the table whose key field holds the key, bound to the document's
        /// context, and adds it to the collection of that table as its current item; a key that
        /// finds no row is refused (KeyNotFoundException).
        /// </summary>
        public async Task AddNewItemToCollectionAsync(string key, string table, string keyField)
        {
            if (table != nameof(Merlin_MovimientoDocumentos_Pedidos_Enc))
                throw new ArgumentException($"The document holds no collection of {table}.", nameof(table));
            using (DapperContext dpCx = Cx.Clone(Context))
            {
                var item = (await dpCx.QueryAsync<Merlin_MovimientoDocumentos_Pedidos_Enc>($"select * from {table} where {keyField} = @key", new { key })).FirstOrDefault();
                if (item == null)
                    throw new System.Collections.Generic.KeyNotFoundException($"{table}: no row has {keyField} = {key}.");
                item.Context = Context;
                DetailPedidosEmpaque.Add(item);
                DetailPedidosEmpaque.CurrentItem = item;
            }
        }

        /// <summary>
        /// Tells the screen that the short list of the guide's orders changed.
        /// </summary>
        public void RefreshMiniDetail() => OnPropertyChanged(nameof(DetailPedidosEmpaque));

        /// <summary>
        /// Marks the document's data as changed (Modificado).
        /// </summary>
        public void SetModifiedData() => Modificado = true;

        /// <summary>
        /// Runs every header validation as the validate command does (ValidateCmd); the findings
        /// stand on the header (EstadoValidar) for the screen.
        /// </summary>
        public async Task EjecutarValidacionConInformacionPorPantallaAsync()
        {
            ValidateCmd = true;
            try
            {
                if (Config?.Behavior != null)
                    await Config.Behavior.ValidateEnc(Header, this);
            }
            finally
            {
                ValidateCmd = false;
            }
        }
    }

    /// <summary>
    /// A collection of a document with the item the screen shows (CurrentItem).
    /// </summary>
    public class EngineCollection<T> : AsyncObservableCollection<T>
    {
        public T CurrentItem { get; set; }
    }
}
