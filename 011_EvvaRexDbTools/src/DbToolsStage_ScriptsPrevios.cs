/*
 * Runs the XML script entries flagged RunFirst, reading the same DbToolsCompare_Scripts.xml as the
 * Scripts stage and keeping the other half of its entries. Compare and UpdateTarget return
 * unstarted Tasks. The first records a Modify change for each entry whose LastRunStatus is false.
 * The second executes each change on the target server as a separate batch that begins with a
 * context statement, logging and recording failures per entry. A missing file or a missing boolean
 * element makes the constructor throw.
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

    public class DbToolsStage_ScriptsPrevios : SyncStageBase
    {
        public DbToolsStage_ScriptsPrevios(DbToolsConnectionObjects conn, EvvaRex.Modelos.Shared.Base.IProgreso progreso)
        {
            //definicion de la operacion que se inicia.
            Init(conn, "Scripts Iniciales");

            //cargo el archivo
            LoadXML_Data();

            // Set after LoadXML_Data, so the file is read before a progress sink is attached.
            SyncState.Progreso = progreso;
        }

        public List<Scripts> ScriptsToExec
        {
            get; set;
        }

        public override Task Compare()
        {
            // Counts all RunFirst entries, including those the LastRunStatus check will skip.
            SyncState.CantidadObjetosAnalizar = ScriptsToExec.Count();
            var t = new Task(() =>
            {
                base.Compare();

                foreach (Scripts script in ScriptsToExec)
                {
                    if (script.LastRunStatus == false)
                    {
                        // Recorded with no parent and always as Modify; Target carries the XML
                        // Target text that later chooses the context.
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
                // Uses the XML entry count rather than the number of recorded changes.
                SyncState.CantidadObjetosActualizar = ScriptsToExec.Count();
                foreach (DbObjectToModify DbObject in ChangesList)
                {
                    SyncState.Actualizando(DbObject.Objeto, DbObjectTypes.Script);
                    // Only a Target exactly equal to "Arch" selects the alternate context.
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
                        // The failing batch text is logged and stored on the entry, and execution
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
            // The bool casts throw when LastRunStatus or RunFirst is missing, which aborts
            // construction.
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

            // Keeps only RunFirst entries, the subset the Scripts stage leaves out.
            ScriptsToExec = ScriptsToExec.Where(x => x.RunFirst == true).ToList();
            SyncState.CantidadObjetosAnalizar = ScriptsToExec.Count();
        }
    }
}
