using System;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// The steps a process of the engine reports as started (EngineFuncs.StartTask).
    /// </summary>
    public enum Task_ItemID
    {
        Validaciones_Genericas,
    }

    /// <summary>
    /// A step started on a database context: which step, by whom, on which station and when.
    /// </summary>
    public class MerlinTask
    {
        public Task_ItemID Item { get; set; }
        public string Usuario { get; set; }
        public string Estacion { get; set; }
        public DateTime Inicio { get; set; }
    }
}
