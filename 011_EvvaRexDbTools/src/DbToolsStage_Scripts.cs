/*
 * Defines the Scripts record for one XML script entry, and a stage that runs the entries whose
 * RunFirst is false. The constructor reads DbToolsCompare_Scripts.xml from the application base
 * directory, so construction fails if the file is missing or an entry lacks a valid boolean.
 * Compare returns an unstarted Task that turns each entry whose LastRunStatus is false into a
 * Modify change. UpdateTarget, also unstarted, runs each recorded change as its own batch and
 * records any failure on that entry.
 */
using Microsoft.SqlServer.Management.Smo;
using EvvaRex.Modelos.Shared.Base;
using Serilog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace EvvaRex.DbTools
{
    /// <summary>
    /// Holder for one Script element of the XML file; Script is read from its Value child, and
    /// DbTarget decides which database context the batch uses.
    /// </summary>
    public class Scripts
    {
        public string Script { get; set; }
        public string Name { get; set; }
        public string DbTarget { get; set; }
        public bool LastRunStatus { get; set;}
        public bool RunFirst { get; set; }
    }

    /// <summary>
    /// Runs the XML scripts whose RunFirst is false, each one as a separate batch against the
    /// target database context, or the alternate one when its Target is "Arch".
    /// </summary>
    public class DbToolsStage_Scripts : SyncStageBase
    {
        public DbToolsStage_Scripts(DbToolsConnectionObjects conn, EvvaRex.Modelos.Shared.Base.IProgreso progreso)
        {
            //definicion de la operacion que se inicia.
            Init(conn, "Scripts");

            //cargo el archivo
            LoadXML_Data();

            SyncState.Progreso = progreso;
        }

        public List<Scripts> ScriptsToExec
        {
            get; set;
        }

        public override Task Compare() 
        {
            // Set before the task runs, and it counts entries that the LastRunStatus check below
            // will skip.
            SyncState.CantidadObjetosAnalizar = ScriptsToExec.Count();
            var t = new Task(() =>
            {
                base.Compare();

                foreach (Scripts script in ScriptsToExec)
                {
                    if (script.LastRunStatus == false)
                    {
                        // Scripts have no parent object and are always recorded as Modify.
                        var DbObject = AddToCambiosList(null, script, DbOperation.Modify, DbObjectTypes.Script);

                        SyncState.Comparando(DbObject.Objeto, DbObjectTypes.Script);
                        DbObject.TargetScript = script.Script;
                        DbObject.Target = script.DbTarget;
                    }
                }
                Log.AddMessage("Comparar scripts Finalizado", StageName);
                SyncState.StopWorking(WorkType.Preparation);
            });

            return t;
        }
        public override Task UpdateTarget() 
        {
            var t = new Task(() =>
            {
                base.UpdateTarget();
                // Uses the XML entry count, not the change list count, so skipped entries still
                // count toward the total.
                SyncState.CantidadObjetosActualizar = ScriptsToExec.Count();
                foreach (DbObjectToModify DbObject in ChangesList)
                {
                    SyncState.Actualizando(DbObject.Objeto, DbObjectTypes.Script);
                    // ContextScript(true) is used only when Target equals "Arch" exactly; null or
                    // any other value takes the default context.
                    System.Collections.Specialized.StringCollection sc = new System.Collections.Specialized.StringCollection() { ContextScript(DbObject.Target == "Arch") };

                    //creo el scipt en la db Target
                    sc.Add(((Scripts)DbObject.Objeto).Script);
                    try
                    {
                        ConnectionObject.TargetServer.ConnectionContext.ExecuteNonQuery(sc);
                        DbObject.EstadoTarea = DbEstadoTarea.Finished;
                    }
                    catch (Exception e)
                    {
                        // The full batch text is logged and kept as SourceScript, and the loop
                        // continues with the next change.
                        Log.AddMessage(StringCollectionToString(sc), StageName);
                        DbObject.EstadoTarea = DbEstadoTarea.Error;
                        DbObject.UpdateError = e;
                        DbObject.SourceScript = StringCollectionToString(sc);
                        DbObject.EstadoValidar.AddInconsistencia(StageName, DbObject.ObjectName, e);
                    }
                }
                Log.AddMessage("Actualizar scripts Finalizado", StageName);
                SyncState.StopWorking(WorkType.Working);
            });

            return t;
        }



        private void LoadXML_Data()
        {
            // Casting a missing element to string gives null, but casting it to bool throws, so
            // LastRunStatus and RunFirst must be present in every entry.
            XDocument xdoc = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DbToolsCompare_Scripts.xml"));
            ScriptsToExec = (from results in xdoc.Root.Elements("Script")
                     select new Scripts
                     {
                         Script = (string)results.Element("Value"),
                         Name = (string)results.Element("Name"),
                         DbTarget = (string)results.Element("Target"),
                         LastRunStatus = (bool)results.Element("LastRunStatus"),
                         RunFirst = (bool)results.Element("RunFirst"),
                     }).ToList();

            ScriptsToExec = ScriptsToExec.Where(x => x.RunFirst == false).ToList();
            SyncState.CantidadObjetosAnalizar = ScriptsToExec.Count();
        }
    }
}
