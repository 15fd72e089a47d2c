/*
 * Declares the small enumerations that label database object kinds, planned operations, task
 * states, run modes, request origins and backup actions. The shown code defines only the values;
 * the behavior tied to them lives in the code that switches on them.
 */
using EvvaRex.Modelos.Shared.Base;
using System;


namespace EvvaRex.DbTools
{
    /// <summary>
    /// Kind of change planned for an object; NotSet is member zero, so it is what an unassigned
    /// field of this type holds.
    /// </summary>
    public enum DbOperation
    {
        NotSet,
        Add,
        Delete,
        Modify,
        ModifyAdvanced,
        NoChanges,
        ConfigData,
        Rename
    }

    public enum DbObjectTypes
    {
        BackUp,
        Table,
        Column,
        Trigger,
        ForeignKey,
        PrimaryKey,
        Default,
        StoredProcedure,
        UserDefinedFunction,
        Index,
        Unique,
        Data,
        View,
        Script
    }

    public enum DbEstadoTarea
    {
        Added,
        Runing,
        Finished,
        Error,
        Nothing
    }

    public enum WorkType
    {
        Preparation,
        Working
    }

    public enum IdentityInsertOptions { 
         AddON,
         AddOFF
    }

    public enum SelectDataTypes { 
         PrimaryKeys,
         All,
         AllExeptPrimarykeys
    }

    /// <summary>
    /// Whether a stage runs only once or again when an error happens; InitialAndIfErrorHappens is
    /// member zero and so is the default.
    /// </summary>
    public enum RunMode
    {
         InitialAndIfErrorHappens,
         OnlyOnce
    }

    public enum IncludeIdentity
    {
        Yes,
        No
    }

    public enum ResetStateType {
        Compare,
        Actualice,
        All
    }

    /// <summary>
    /// Which of a source and target object exist; SourceAndTargetExists is the only member where
    /// both are present.
    /// </summary>
    public  enum SelectionObjectsState { 
        SourceDoesntExists,
        TargetDoesntExists,
        SourceAndTargetDoesntExists,
        SourceAndTargetExists
    }

    public enum OrigenSolicitud {
        Interactivo,
        LineaDeComandos,
        AutoUpdate
    }

    /// <summary>
    /// NotSet is zero, so an unassigned action reads as NotSet rather than BackUp.
    /// </summary>
    public enum BackUpRestoreAction { 
         NotSet,
         BackUp,
         Restore,
         Autorestore
    }



    
}
