/*
 * Extends the entity-framework context with save helpers, optional read logging, a switch for how
 * transaction ids are generated, and typed wrappers over stored procedures. SaveEntity picks a
 * state from the entity's current one and saves. It relies on a flag that the SavingChanges
 * handler clears; that handler is hooked on SaveEntity's first call. SetEntityState, RemoveEntity
 * and Deatach change tracked states directly. When the context is built with logReads, every
 * entity materialized by a query adds a LogDetail with its type and call stack to Log. The
 * stored-procedure wrappers turn null arguments into typed, value-less parameters before calling
 * ExecuteFunction.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Core.EntityClient;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data.Entity.Validation;
using System.Data.SqlClient;
using DbContext = System.Data.Entity.DbContext;
using System.Data.Entity.Core.Objects;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Data.Entity.Infrastructure;
using System.Linq.Expressions;

using System.Diagnostics;
using System.Threading;
using Debug = System.Diagnostics.Debug;

using EvvaRex.Modelos.Shared;

namespace EvvaRex.Modelos.Transaccional
{
	public partial class EvvaRexEntities : DbContext
	{
		#region Des/Activate Log

		/// <summary>
		/// Filled only when the context was built with logReads. It is created on the first
		/// materialized entity, so it stays null until then, and this class never clears it.
		/// </summary>
		public List<LogDetail> Log { get; set; }
		private void ObjectContext_ObjectMaterialized(object sender, ObjectMaterializedEventArgs e)
		{
			if (Log == null) Log = new List<LogDetail>();
			// Adds one entry per materialized entity. BaseType is used because entity-framework
			// proxies derive from the entity class, so a proxy of Merlin_Movimientos is logged as
			// Merlin_Movimientos. For a non-proxy entity it gives the entity's parent type
			// instead.
			Log.Add(new LogDetail() { EntityBaseClass = e.Entity.GetType().BaseType.Name, StackTrace = Environment.StackTrace, CallStack = CallStack() });
		}

		// Get the complete callstack with the names of each method in the callstack
		[STAThread]
		private List<string> CallStack()
		{
			// Frames run from innermost outward. The list therefore starts with CallStack itself,
			// then ObjectContext_ObjectMaterialized, then the framework and query frames that led
			// to the materialization.
			List<string> methodNames = new List<string>();
			// build the stack trace
			StackTrace stackTrace = new StackTrace();
			// get call stack
			StackFrame[] stackFrames = stackTrace.GetFrames();

			// write call stack method names
			foreach (StackFrame stackFrame in stackFrames)
			{
				methodNames.Add(stackFrame.GetMethod().Name);
			}
			return methodNames;
		}
		#endregion


        public override async Task<int> SaveChangesAsync()
        {
            var finished = await base.SaveChangesAsync();

            return finished;
        }

        public EvvaRex.Modelos.Shared.Base.EstadoProceso EstadoValidar { get; set; }

		#region Métodos de Grabado de Base de Datos

		public override Task<int> SaveChangesAsync(System.Threading.CancellationToken cancellationToken)
		{

			var finished = base.SaveChangesAsync(cancellationToken);

			// The base save has already been started above, so this pause blocks the calling
			// thread for 250 ms while the save runs. The returned task may still be pending
			// afterwards.
			System.Threading.Thread.Sleep(250);

			return finished;
		}

		public override int SaveChanges()
		{
			try
			{
				return base.SaveChanges();
			}
			catch (Exception e)
			{
				throw e;
			}
		}

        /// <summary>
        /// SaveEntity sets this before SaveChanges, and ObjectContext_SavingChanges clears it.
        /// Entity framework raises SavingChanges at the start of SaveChanges, so once the handler
        /// is attached the flag is already false when SaveChanges returns.
        /// </summary>
        private bool BussySaving { get; set; }
        /// <summary>
        /// Ensures the SavingChanges handler is attached only once per context instance.
        /// </summary>
        private bool EventsDelegated { get; set; }

		void ObjectContext_SavingChanges(object sender, EventArgs e)
		{
			BussySaving = false;
		}

		/// <summary>
		/// States are changed through the db passed in, which may be a different context from this
		/// one.
		/// </summary>
		public void SetEntityState(Object p, EntityState newState, EvvaRexEntities db)
		{
			if (p != null)
			{
				EntityState currentState = db.Entry(p).State;
				// An Added entity keeps Added for any requested state except Deleted. For example,
				// requesting Modified on a new row leaves it to be inserted.
				if (currentState != EntityState.Added) db.Entry(p).State = newState;
				// Deleted is applied whatever the current state is, including Added.
				if (newState == EntityState.Deleted) db.Entry(p).State = newState;
			}
		}

		public void SetEntityState(Object p, EntityState newState)
		{
			SetEntityState(p, newState, this);
		}


		public async Task<bool> SaveEntityAsync(Object Entity)
		{
			// SaveEntity runs on a thread-pool task, so this context is used from another thread.
			// An exception from the save surfaces at the await; otherwise the result is true.
			await Task.Factory.StartNew(() => { SaveEntity(Entity); });
			return true;
		}

		public void SaveEntity(Object Entity, int SleepMilliseconds)
        {
			// Blocks the calling thread for the given time before saving. Thread.Sleep throws for
			// any negative value other than -1, and -1 waits forever.
			System.Threading.Thread.Sleep(SleepMilliseconds);
			SaveEntity(Entity);
		}


        /// <summary>
        /// Función que salva algún ente provisto que debe estar adherido al Contexto
        /// </summary>
        /// <param name="myEntity">Ente</param>
        public void SaveEntity(Object myEntity)
        {
            // Validation results for tracked entries are gathered before myEntity's state is
            // changed below. Any result sends control to the else branch, which throws without
            // saving.
            IEnumerable<DbEntityValidationResult> validaciones = GetValidationErrors();

            if(!EventsDelegated)
            {
                EventsDelegated = true;
                //-----------------------------------------------------
                // Se Activa Evento para poder saber cuando Guarda
                //-----------------------------------------------------
                ((IObjectContextAdapter)this).ObjectContext.SavingChanges += new EventHandler(ObjectContext_SavingChanges);
            }

            if (validaciones.Count() == 0)
            {
                EntityState BackUp = Entry(myEntity).State;
                EntityState cSaving = EntityState.Unchanged;
                // Maps the current state to the one to save. Detached becomes Added (Entry
                // attaches it and it is inserted), Unchanged becomes Modified (all its properties
                // are written), and Added, Modified and Deleted are kept.
                switch (BackUp)
                {
                    case EntityState.Detached:
                        cSaving = EntityState.Added;
                        break;
                    case EntityState.Unchanged:
                        cSaving = EntityState.Modified;
                        break;
                    default:
                        cSaving = BackUp;
                        break;
                }

                // Assigns only when the state differs, so an entry already in the wanted state is
                // not re-marked.
                if (Entry(myEntity).State != cSaving)
                    Entry(myEntity).State = cSaving;

				try
				{
					BussySaving = true;
					// Saves every pending change in the context, not only myEntity.
					SaveChanges();
					// Waits in 25 ms steps for the SavingChanges handler to clear BussySaving.
					// With the handler attached at the top of this method, the flag is already
					// false once SaveChanges returns.
					while (BussySaving)
					{
						System.Threading.Thread.Sleep(25);
					}
				}
				catch (Exception ex)
				{
					// Any save failure is rethrown wrapped, with the current validation results in
					// the message and the original exception as the inner exception.
					throw new EvvaRex.Modelos.Shared.EvvaRexException(GetValidationErrors().ToString(), ex);
				}
			}
			else
			{

				// Validation failures are reported without an inner exception, and myEntity's
				// state is left untouched.
				throw new EvvaRex.Modelos.Shared.EvvaRexException(validaciones.ToString(), null);
			}

		}


		public void RemoveEntity(Object Entity)
		{
			if (Entity != null)
			{
				var currentState = Entry(Entity).State;
				// A null or Detached entity is ignored. Otherwise the entity is marked Deleted and
				// the context saves at once, sending all other pending changes too.
				if (currentState != EntityState.Detached)
				{
					Entry(Entity).State = EntityState.Deleted;
					SaveChanges();
				}
			}
		}

		public void Deatach()
		{
			// Any exception stops the loop and is discarded, so entries after the failing one may
			// stay tracked.
			try {
				var attachedEntities = ChangeTracker.Entries().ToList(); // must use a list as we can't 
				// detach during IEnumerable loop
				foreach (var entity in attachedEntities)
				{
					// Once every entry is detached the context tracks nothing, so later saves
					// ignore changes made to these objects.
					entity.State = System.Data.Entity.EntityState.Detached;
				}
			}
			catch (Exception)
			{ }
		}

		#endregion

		#region Constructores


		/// <summary>
		/// Static, so the choice applies to every instance of this context in the process. It is
		/// read in OnModelCreating each time a model is built.
		/// </summary>
		public static bool BulkMode { get; set; }

		/// <summary>
		/// Uses the connection string named EvvaRexEntities from the application configuration.
		/// </summary>
		public EvvaRexEntities() : base("name=EvvaRexEntities") { }

		public EvvaRexEntities(string connectioString, bool logReads= false) : base(connectioString)
		{

			// Only with logReads does each entity materialized by a query get appended to Log with
			// its call stack.
			if(logReads)
			{
				((IObjectContextAdapter)this).ObjectContext.ObjectMaterialized += new ObjectMaterializedEventHandler(ObjectContext_ObjectMaterialized);
			}

			// Deberá definirse si hay alguna Configuración que se debe cargar en gran volumen
			OnModelCreating(new DbModelBuilder());

		}

		protected override void OnModelCreating(DbModelBuilder modelBuilder)
		{

			// With BulkMode on, the database does not generate NumIdTransaccion, so callers must
			// set it before insert. Otherwise it is an identity column that the database fills and
			// entity framework reads back after the insert.
			if (BulkMode)
			{
				modelBuilder.Entity<Merlin_Movimientos>().Property(obj => obj.NumIdTransaccion)
                    .HasDatabaseGeneratedOption(
                        System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None
                    ).HasColumnName("NumIdTransaccion");
			}
			else
			{
				modelBuilder.Entity<Merlin_Movimientos>().Property(obj => obj.NumIdTransaccion)
                    .HasDatabaseGeneratedOption(
                        System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity
                    ).HasColumnName("NumIdTransaccion");
			}

		}

        #endregion

        #region Stored Procedures

        /// <summary>
        /// Returns the count ExecuteFunction reports for a procedure without a result type, not
        /// rows of data. A null id is sent as a string-typed parameter with no value, so the
        /// procedure receives NULL.
        /// </summary>
        public virtual int Merlin_sp_IOKernel_Movimientos_Novedades_Empaques_Conuslta(string p_StrIdDocumento)
{

    var p_StrIdDocumentoParameter = (p_StrIdDocumento != null) ?
        new ObjectParameter("p_StrIdDocumento", p_StrIdDocumento) :
        new ObjectParameter("p_StrIdDocumento", typeof(string));


    return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("Merlin_sp_IOKernel_Movimientos_Novedades_Empaques_Conuslta", p_StrIdDocumentoParameter);

}

/// <summary>
/// Each null argument is still passed, typed as DateTime or decimal with no value, so the procedure
/// receives NULL for it. For example, setting only p_DatFechaDesde sends one date and two NULLs.
/// </summary>
public virtual int Merlin_Sp_IoKernel_Inv_ReprocesarCosto_Consolidado(Nullable<System.DateTime> p_DatFechaDesde, Nullable<System.DateTime> p_DatFechaHasta, Nullable<decimal> p_NumIdConcepto)
{

    var p_DatFechaDesdeParameter = p_DatFechaDesde.HasValue ?
        new ObjectParameter("p_DatFechaDesde", p_DatFechaDesde) :
        new ObjectParameter("p_DatFechaDesde", typeof(System.DateTime));


    var p_DatFechaHastaParameter = p_DatFechaHasta.HasValue ?
        new ObjectParameter("p_DatFechaHasta", p_DatFechaHasta) :
        new ObjectParameter("p_DatFechaHasta", typeof(System.DateTime));


    var p_NumIdConceptoParameter = p_NumIdConcepto.HasValue ?
        new ObjectParameter("p_NumIdConcepto", p_NumIdConcepto) :
        new ObjectParameter("p_NumIdConcepto", typeof(decimal));


    return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("Merlin_Sp_IoKernel_Inv_ReprocesarCosto_Consolidado", p_DatFechaDesdeParameter, p_DatFechaHastaParameter, p_NumIdConceptoParameter);

}

/// <summary>
/// Returns a result of nullable dates that is read as it is enumerated; an ObjectResult can be
/// enumerated only once.
/// </summary>
public virtual ObjectResult<Nullable<System.DateTime>> Sp_FechaServidor(Nullable<short> p_accion)
{

    var p_accionParameter = p_accion.HasValue ?
        new ObjectParameter("p_accion", p_accion) :
        new ObjectParameter("p_accion", typeof(short));


    return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<System.DateTime>>("Sp_FechaServidor", p_accionParameter);

}

/// <summary>
/// p_BitPreviewMode and p_OrigenEF are sent as NULL when they have no value, and the call returns
/// the count from ExecuteFunction.
/// </summary>
public virtual int Merlin_sp_IOKernel_DocumentosAnular(string p_StrIdDocumento, Nullable<bool> p_BitPreviewMode, Nullable<bool> p_OrigenEF)
{

    var p_StrIdDocumentoParameter = (p_StrIdDocumento != null) ?
        new ObjectParameter("p_StrIdDocumento", p_StrIdDocumento) :
        new ObjectParameter("p_StrIdDocumento", typeof(string));


    var p_BitPreviewModeParameter = p_BitPreviewMode.HasValue ?
        new ObjectParameter("p_BitPreviewMode", p_BitPreviewMode) :
        new ObjectParameter("p_BitPreviewMode", typeof(bool));


    var p_OrigenEFParameter = p_OrigenEF.HasValue ?
        new ObjectParameter("p_OrigenEF", p_OrigenEF) :
        new ObjectParameter("p_OrigenEF", typeof(bool));


    return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("Merlin_sp_IOKernel_DocumentosAnular", p_StrIdDocumentoParameter, p_BitPreviewModeParameter, p_OrigenEFParameter);

}

/// <summary>
/// Maps the returned rows to GetMockDataByTable_Result objects for the given table name. A null
/// name is sent as NULL.
/// </summary>
public virtual ObjectResult<GetMockDataByTable_Result> GetMockDataByTable(string p_TableName)
{

    var p_TableNameParameter = (p_TableName != null) ?
        new ObjectParameter("p_TableName", p_TableName) :
        new ObjectParameter("p_TableName", typeof(string));


    return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetMockDataByTable_Result>("GetMockDataByTable", p_TableNameParameter);

}

/// <summary>
/// A null tercero id is sent as a decimal-typed NULL, and the call returns the count from
/// ExecuteFunction.
/// </summary>
public virtual int EvvaRex_sp_Cartera_PreparaReprocesoTercero(Nullable<decimal> p_NumIdTercero)
{

    var p_NumIdTerceroParameter = p_NumIdTercero.HasValue ?
        new ObjectParameter("p_NumIdTercero", p_NumIdTercero) :
        new ObjectParameter("p_NumIdTercero", typeof(decimal));


    return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("EvvaRex_sp_Cartera_PreparaReprocesoTercero", p_NumIdTerceroParameter);

}

/// <summary>
/// Both filters are optional: a missing contract id or document id reaches the procedure as NULL.
/// Rows come back as Merlin_sp_CxC_SaldoCartera_Total_Tercero_Result.
/// </summary>
public virtual ObjectResult<Merlin_sp_CxC_SaldoCartera_Total_Tercero_Result> Merlin_sp_CxC_SaldoCartera_Total_Tercero(Nullable<decimal> p_NumIdContrato, string p_StrIdDocumento)
{

    var p_NumIdContratoParameter = p_NumIdContrato.HasValue ?
        new ObjectParameter("p_NumIdContrato", p_NumIdContrato) :
        new ObjectParameter("p_NumIdContrato", typeof(decimal));


    var p_StrIdDocumentoParameter = (p_StrIdDocumento != null) ?
        new ObjectParameter("p_StrIdDocumento", p_StrIdDocumento) :
        new ObjectParameter("p_StrIdDocumento", typeof(string));


    return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Merlin_sp_CxC_SaldoCartera_Total_Tercero_Result>("Merlin_sp_CxC_SaldoCartera_Total_Tercero", p_NumIdContratoParameter, p_StrIdDocumentoParameter);

}

/// <summary>
/// Same null handling for p_accion as Sp_FechaServidor, but the rows are mapped to the negativos_v2
/// result type.
/// </summary>
public virtual ObjectResult<Merlin_sp_CxC_SaldoCartera_Tercero_negativos_v2_Result> Merlin_sp_CxC_SaldoCartera_Tercero_negativos_v2(Nullable<short> p_accion)
{

    var p_accionParameter = p_accion.HasValue ?
        new ObjectParameter("p_accion", p_accion) :
        new ObjectParameter("p_accion", typeof(short));


    return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Merlin_sp_CxC_SaldoCartera_Tercero_negativos_v2_Result>("Merlin_sp_CxC_SaldoCartera_Tercero_negativos_v2", p_accionParameter);

}

/// <summary>
/// Takes only the contract id, sent as NULL when missing, and maps the rows to the Tercero2 result
/// type.
/// </summary>
public virtual ObjectResult<Merlin_sp_CxC_SaldoCartera_Total_Tercero2_Result> Merlin_sp_CxC_SaldoCartera_Total_Tercero2(Nullable<decimal> p_NumIdContrato)
{

    var p_NumIdContratoParameter = p_NumIdContrato.HasValue ?
        new ObjectParameter("p_NumIdContrato", p_NumIdContrato) :
        new ObjectParameter("p_NumIdContrato", typeof(decimal));


    return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Merlin_sp_CxC_SaldoCartera_Total_Tercero2_Result>("Merlin_sp_CxC_SaldoCartera_Total_Tercero2", p_NumIdContratoParameter);

}

#endregion
}

/// <summary>
/// Holds one read-log entry: the entity's base type name, the full stack trace text and the method
/// names returned by CallStack.
/// </summary>
public class LogDetail
    {
        public string EntityBaseClass { get; set; }
        public string StackTrace { get; set; }
        public List<string> CallStack { get; set; }

    }
}
