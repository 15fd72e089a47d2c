/*
 * Holds two command lists, one for state commands and one for management commands; the constructor
 * creates both empty so callers can add to them at once.
 */
using EvvaRex.BussinessObjects.DocEngine.Concepts;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using EvvaRex.Recursos;
using EvvaRex.BussinessObjects.DocEngine;

namespace EvvaRex.BussinessObjects.Demanda
{
    public class DemandaCommands
    {
        public DemandaCommands()
        {
            ComandosDeEstado = new List<DelegateCommandBase>();
            ComandosDeGestion = new List<DelegateCommandBase>();
        }


        /// <summary>
        /// The public setters let a caller replace either list, including with null.
        /// </summary>
        public List<DelegateCommandBase> ComandosDeEstado { get; set; }
        public List<DelegateCommandBase> ComandosDeGestion { get; set; }
    }
}
