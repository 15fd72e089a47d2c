/*
 * Declares two contracts. The first is for selected objects that carry an existence state. The
 * second is for sync stages that compare a source and a target, collect planned changes and update
 * the target. A stage carries its connection, sync state, change list, run mode, run count and
 * log. Compare and UpdateTarget return tasks, so callers can await them.
 */
using Microsoft.SqlServer.Management.Smo;
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Threading.Tasks;

namespace EvvaRex.DbTools
{
    public interface ISelectedObjects
    {
        SelectionObjectsState State { get; set; }

        void AssignState();
    }

    public interface ISyncStage
    {
        string StageName { get; set; }
        DbToolsConnectionObjects ConnectionObject { get; set; }
        DbToolsEstadoSincronizacion SyncState { get; set; }
        AsyncObservableCollection<DbObjectToModify> ChangesList { get; set; }

        RunMode StageRunMode { get; set; }
        
        int Runs { get; set; }

        bool Sync { get; set; }

        bool ReRunRelatedStage { get; set; }

        void Clean();
        Task Compare();
        Task UpdateTarget();

        /// <summary>
        /// Returns the DbObjectToModify it records for the given parent, object, operation and
        /// object type.
        /// </summary>
        DbObjectToModify AddToCambiosList(Object Parent, Object Objeto, DbOperation operacion, DbObjectTypes TipoObjeto);
        void SetObjectAsUpgraded(string name, DbObjectTypes Tipo);
        string ObjectName(object objeto, DbObjectTypes tipo);

        string ContextScript(bool arch);
        LogDbUpdateInfo Log { get; set; }

        string SpecificObjectName { get; set; }
    }
}
