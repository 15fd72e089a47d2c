/*
 * Holds the update log. A LogUpdate gathers LogDbUpdateInfo entries, and each entry gathers the
 * changed objects and timestamped messages for one database, stage and cycle. The lists start null
 * and are created on the first add, so readers must expect null before any add. The two query
 * methods return an empty list instead of null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.Modelos.Shared.Base;


namespace EvvaRex.DbTools
{
    /// <summary>
    /// Pairs an SMO table with the operation planned for it.
    /// </summary>
    public class TableToModify
    {
        public Microsoft.SqlServer.Management.Smo.Table Tabla { get; set; }
        public DbOperation Operacion { get; set; }
   
    }

    public class LogUpdate
    {
        public String CustomerInfo { get; set; }
        public DateTime Fecha { get; set; }
        public List<LogDbUpdateInfo> DbUpdate { get; set; }
        public EstadoProceso EstadoValidar { get; set; }

        public void AddNewDbUpdate(List<LogDbUpdateInfo> logs)
        {
            if (DbUpdate == null)
                DbUpdate = new List<LogDbUpdateInfo>();
            DbUpdate.AddRange(logs);
        }

        /// <summary>
        /// Creates an empty entry, appends it through the single-item overload and returns that
        /// same instance, so the caller can fill it in after it is already in the list.
        /// </summary>
        public  LogDbUpdateInfo AddNewDbUpdate()
        {
            LogDbUpdateInfo log = new LogDbUpdateInfo();
            AddNewDbUpdate(log);
            return log;
        }

        public void AddNewDbUpdate(LogDbUpdateInfo log)
        {
            if (DbUpdate == null)
                DbUpdate = new List<LogDbUpdateInfo>();
            DbUpdate.Add(log);
        }

      
    }


    public class LogDbUpdateInfo
    {
        public String DbName { get; set; }
        public String StageName { get; set; }

        public Int32 Ciclo { get; set; }
        public List <DbObjectToModify> Changes { get; set; }
        public List <Message> Messages { get; set; }

        /// <summary>
        /// Wraps obj in a one-item list and reuses the list overload, so a null obj is stored as a
        /// null element, while a null list is skipped.
        /// </summary>
        public void AddChanges(DbObjectToModify obj)
        {
            List<DbObjectToModify> toAdd = new List<DbObjectToModify>() { obj };
            AddChanges(toAdd);
        }

        /// <summary>
        /// Changes is created even when objects is null, so after any call it is non-null.
        /// </summary>
        public void AddChanges(List<DbObjectToModify> objects)
        {
            if (Changes == null)
                Changes = new List<DbObjectToModify>();

            if (objects != null)
            {
                Changes.AddRange(objects);
            }
        }

        /// <summary>
        /// Records the origin, text and exception in a new EstadoProceso, then stores that object's
        /// ToString result as the message text under key.
        /// </summary>
        public void AddMessage(string origen, string message, Exception ex, string key )
        {
            EstadoProceso estado = new EstadoProceso();
            estado.AddInconsistencia(origen, message , ex);
            AddMessage(estado.ToString(), key);
     }
        
        public void AddMessage(string message, string key)
        {
            if (Messages == null)
                Messages = new List<Message>();
            // Date is local time taken when the message is added.
            Messages.Add(new Message() {Date = DateTime.Now, MessageText = message, MessageKey = key });
        }

        /// <summary>
        /// The local list shadows the property, so this.Changes is the stored one; with nothing
        /// recorded the result is an empty list, never null.
        /// </summary>
        public List<DbObjectToModify> GetByType(DbObjectTypes type)
        {

            List<DbObjectToModify> Changes = new List<DbObjectToModify>();
            if (this.Changes != null)
            {
                Changes = this.Changes.Where(x => x.TipoObjeto == type).ToList();
            }


            return Changes;
        }

        public List<Message> GetMessagesByKey(string key)
        {

            List<Message> Messages = new List<Message>();
            if (this.Messages != null)
            {
                // The == comparison is an exact, case-sensitive string match, and a null key
                // matches only messages stored with a null key.
                Messages = this.Messages.Where(x => x.MessageKey == key).ToList();
            }


            return Messages;
        }
    }

    public class Message
    {
        public string MessageKey { get; set; }
        public string MessageText { get; set; }
        public DateTime Date { get; set; }
    }


}
