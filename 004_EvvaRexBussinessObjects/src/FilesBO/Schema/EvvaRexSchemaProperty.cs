using System;

namespace EvvaRex.BussinessObjects.FilesBO.Schema
{
    public class EvvaRexSchemaProperty
    {
        #region Properties

        /// <summary>
        /// Nombre.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Valor.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Retorna un valor para ser usado.
        /// </summary>
        private Action<string> GetValue { get; set; }

        #endregion
    }
}
