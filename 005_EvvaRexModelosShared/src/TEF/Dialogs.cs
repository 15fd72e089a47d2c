using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.Modelos.Shared.TEF
{
    /// <summary>
    /// Este objeto carga en tiempo de ejecucion los tipos de TefDialog, el cual es realiado por el que se encuentre implememntando la interface
    /// ITefDialog con el atributo TefDialogAttribute
    /// </summary>
    public static class Dialogs
    {
        /// <summary>
        /// Filled once by the static constructor; no other code here changes it.
        /// </summary>
        private static List<TefDialog> MyDialogs { get; set; }

        /// <summary>
        /// Carga to list los dialogos PorDefecto
        /// </summary>
        private static void LoadDialogs()
        {
            // Only the PAN serial purchase dialog is registered; any other type yields no handler.
            MyDialogs = new List<TefDialog>() { new TefCompraPanSerial() };
        }

        /// <summary>
        /// Cargar el contructor de lso dialogos
        /// </summary>
        static Dialogs()
        {
            LoadDialogs();
        }

        /// <summary>
        /// Obtiene el dialogo que se desea a partir del tipo de dato
        /// </summary>
        /// <param name="type">TIpo de proceso</param>
        /// <returns>Instancia del dialogo</returns>
        public static TefDialog Get(TefDialogType type)
        {
            // Returns null when no dialog matches, so callers must check; with duplicates of one
            // type, the first registered wins.
            return MyDialogs.Where(x => x.DialogType == type).FirstOrDefault();
        }
    }
}
