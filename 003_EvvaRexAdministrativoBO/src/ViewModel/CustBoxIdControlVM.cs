/*
 * Keeps a pedido record's custbox ids in step with its first id and package count. Once Registro
 * is assigned, the view model listens to its property changes. An edit to FirstCustBoxId or
 * NumCantidadEmpaques deletes the stored custbox rows for the transaction, inserts a consecutive
 * run starting at the first id, rebuilds CustboxList and shows the view. GuardarCambios inserts or
 * updates a single row, and ExitCommand hides the view.
 */
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    /// <summary>
    /// ViewModel para controlar edición de CustBoxId
    /// </summary>
    public class CustBoxIdControlVM : EvvaRexBase
    {
        // Propiedades de estado para UI
        private bool _Visible;

        public CustBoxIdControlVM()
        {
            // Context serves as a template that each database method clones into its own
            // short-lived connection.
            Context = Cx.Default();
            DelegateCommands();
            // Listening to its own changes lets the view model attach to each new Registro as it
            // is assigned.
            this.PropertyChanged += CustBoxIdControlVM_PropertyChanged;
        }

        private void CustBoxIdControlVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Registro))
            {
                if (Registro != null)
                {
                    Registro.PropertyChanged += Registro_PropertyChanged;
                }
            }
        }

        private void Registro_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Enumerando blocks re-entrant handling, so change notifications raised while one
            // change is being processed are ignored until the flag is cleared.
            if (!Enumerando)
            {
                Enumerando = true;
                // Only the two fields that define the id range trigger a rebuild, and any other
                // edit is ignored.
                if (e.PropertyName == "FirstCustBoxId" || e.PropertyName == "NumCantidadEmpaques")
                {
                    if (Registro != null)
                    {
                        if (Registro.FirstCustBoxId != null)
                        {
                            var reg = (Merlin_Movimientos_Pedidos)sender;
                            Enumerar(reg);
                        }
                    }
                }
                Enumerando = false;
            }

        }

        public bool Enumerando { get; set; }

        public bool Visible
        {
            get { return _Visible; }
            set { SetProperty(ref _Visible, value); }
        }

        private Merlin_Movimientos_Pedidos _Registro;
        public Merlin_Movimientos_Pedidos Registro
        {
            get { return _Registro; }
            set { SetProperty(ref _Registro, value); }
        }
        public DapperContext Context { get; set; }

        private AsyncObservableCollection<Merlin_Movimientos_Pedidos_CustBoxId> _CustboxList;
        public AsyncObservableCollection<Merlin_Movimientos_Pedidos_CustBoxId> CustboxList
        {
            get { return _CustboxList; }
            set { SetProperty(ref _CustboxList, value); }
        }
        public void Enumerar(Merlin_Movimientos_Pedidos reg)
        {
            using (var cx = Cx.Clone(this.Context))
            {
                if (reg != null)
                {
                    // Value is read without a check, so FirstCustBoxId must already be set; the
                    // change handler checks this before calling.
                    var firstCustBoxId = reg.FirstCustBoxId.Value;

                    // The transaction's existing rows are deleted first so that the inserts below
                    // replace them instead of adding to them.
                    var sqlDelete = string.Format(Recursos.Lenguaje.Scripts.PEDIDOS_EliminarCustBoxIds, reg.NumIdTransaccion);
                    cx.Execute(sqlDelete);
                    CustboxList = new AsyncObservableCollection<Merlin_Movimientos_Pedidos_CustBoxId>();
                    // When the count is zero or negative the loop does not run, so the transaction
                    // is left with no rows after the delete.
                    for (int i = 1; i <= reg.NumCantidadEmpaques; i++)
                    {
                        var custbox = new Merlin_Movimientos_Pedidos_CustBoxId();

                        custbox.NumIdTransaccion = reg.NumIdTransaccion;
                        // Ids run consecutively from the first id: a first id of 500 with 3
                        // packages gives 500, 501 and 502, and each code is the id as text.
                        custbox.CustBoxId = (firstCustBoxId + (i - 1));
                        custbox.CustBoxCode = custbox.CustBoxId.ToString();

                        CustboxList.Add(custbox);
                        cx.Insert(custbox);
                    }
                    try
                    {
                        Visible = true;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Matches on transaction id and CustBoxId to choose insert or update; as async void,
        /// callers cannot await it or catch its exceptions.
        /// </summary>
        public async void GuardarCambios(Merlin_Movimientos_Pedidos_CustBoxId custbox)
        {
            using (var cx = Cx.Clone(this.Context))
            {
                var exist = await cx.Select<Merlin_Movimientos_Pedidos_CustBoxId>().Where(x => x.NumIdTransaccion == custbox.NumIdTransaccion && x.CustBoxId == custbox.CustBoxId).FirstOrDefaultAsync();
                if (exist == null)
                {
                    await cx.InsertAsync(custbox);
                }
                else
                {
                    await cx.UpdateAsync(custbox);
                }
            }
        }

        #region VIEW COMMANDS
        public override void DelegateCommands()
        {
            base.DelegateCommands();
            // The exit command can always run, and its only effect is to hide the view.
            ExitCommand = new DelegateCommandBase(ExecuteExit,CanExecuteExit);
        }

        public DelegateCommandBase ExitCommand { get; set; }
        public bool CanExecuteExit(object p)
        {
            return true;
        }
        public void ExecuteExit(object p)
        {
            Visible = false;
        }
        #endregion


    }
}
