/*
 * Defines a document header model whose properties each store a private backing field and route
 * writes through BaseModel.SetProperty. The header also owns a collection of line items, created
 * empty by the constructor. Loaders and the UI read and write the model only through these
 * properties.
 */
#region Usings

using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared;

using System;
using System.Collections.Generic;

#endregion

namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    /// Sales document header whose line items hang off EvvaRex_Documentos_Basico_Items.
    /// </summary>
    public class EvvaRex_Documentos_Basico : BaseModel
    {
        #region Atributos

        private string _StrUsuarioAtiende;
        private DateTime _DatFechaGenera;
        private string _StrIdDocumento;
        private decimal _NumDocumentonumero;
        private bool _EsDummie;
        private bool _Confirmado;
        private int _TemplateId;
        private int _Version;
        /// <summary>
        /// Backing store for the line items, shared with the virtual property below.
        /// </summary>
        private ICollection<EvvaRex_Documentos_Basico_Items> _EvvaRex_Documentos_Basico_Items;

        #endregion

        #region Constructor

        public EvvaRex_Documentos_Basico()
        {
            // A new header starts with an empty HashSet instead of null, so callers can add items
            // at once; the set drops an item that Equals says is already present.
            EvvaRex_Documentos_Basico_Items = new HashSet<EvvaRex_Documentos_Basico_Items>();
        }

        #endregion

        #region Propiedades

        public string StrUsuarioAtiende
        {
            get { return _StrUsuarioAtiende; }
            // Every setter passes its field by ref to SetProperty instead of assigning it, so
            // writes to all of the header's properties take the same base-class path.
            set { SetProperty(ref _StrUsuarioAtiende, value); }
        }

        public DateTime DatFechaGenera
        {
            get { return _DatFechaGenera; }
            set { SetProperty(ref _DatFechaGenera, value); }
        }

        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value); }
        }

        public decimal NumDocumentonumero
        {
            get { return _NumDocumentonumero; }
            set { SetProperty(ref _NumDocumentonumero, value); }
        }

        public bool EsDummie
        {
            get { return _EsDummie; }
            set { SetProperty(ref _EsDummie, value); }
        }

        public bool Confirmado
        {
            get { return _Confirmado; }
            set { SetProperty(ref _Confirmado, value); }
        }

        public int TemplateId
        {
            get { return _TemplateId; }
            set { SetProperty(ref _TemplateId, value); }
        }

        public int Version
        {
            get { return _Version; }
            set { SetProperty(ref _Version, value); }
        }

        /// <summary>
        /// The property is virtual, so a derived type can override how the items are reached.
        /// </summary>
        public virtual ICollection<EvvaRex_Documentos_Basico_Items> EvvaRex_Documentos_Basico_Items
        {
            get { return _EvvaRex_Documentos_Basico_Items; }
            // Any ICollection, null included, can replace the constructor's HashSet here, so the
            // empty-but-not-null start only holds until this setter is used.
            set { SetProperty(ref _EvvaRex_Documentos_Basico_Items, value); }
        }

        #endregion
    }
}
