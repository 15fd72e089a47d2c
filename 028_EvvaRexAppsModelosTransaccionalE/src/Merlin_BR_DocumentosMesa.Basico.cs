/*
 * Holds the basic header of a document as a bindable model built on BaseModel. Each scalar
 * property keeps a private backing field, reads it directly, and routes every write through
 * SetProperty. The header also owns a collection of its item rows. The constructor creates that
 * collection, so a freshly built instance starts with an empty, non-null set.
 */
using EvvaRex.Apps.Modelos.Base;
using System;
using System.Collections.Generic;

namespace EvvaRex.Apps.Modelos.Transaccional.Extended
{
    public class Merlin_BR_DocumentosMesa_Basico: BaseModel
    {
        public Merlin_BR_DocumentosMesa_Basico()
        {
            // Starting with an empty HashSet lets callers add items right away. The setter can
            // still replace it with null later.
            this.Merlin_BR_DocumentosMesa_Basico_Items = new HashSet<Merlin_BR_DocumentosMesa_Basico_Items>();
        }

        private string _StrUsuarioAtiende;
        public string StrUsuarioAtiende
        {
            get { return _StrUsuarioAtiende; }
            // The property name is passed to SetProperty as a string literal, so renaming a
            // property means updating this literal as well.
            set { SetProperty(ref _StrUsuarioAtiende, value, "StrUsuarioAtiende"); }
        }
        private System.DateTime _DatFechaGenera;
        public System.DateTime DatFechaGenera
        {
            get { return _DatFechaGenera; }
            set { SetProperty(ref _DatFechaGenera, value, "DatFechaGenera"); }
        }
        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value, "StrIdDocumento"); }
        }
        private decimal _NumDocumentonumero;
        public decimal NumDocumentonumero
        {
            get { return _NumDocumentonumero; }
            set { SetProperty(ref _NumDocumentonumero, value, "NumDocumentonumero"); }
        }
        private bool _EsDummie;
        public bool EsDummie
        {
            get { return _EsDummie; }
            set { SetProperty(ref _EsDummie, value, "EsDummie"); }
        }
        private bool _Confirmado;
        public bool Confirmado
        {
            get { return _Confirmado; }
            set { SetProperty(ref _Confirmado, value, "Confirmado"); }
        }
        private int _TemplateId;
        public int TemplateId
        {
            get { return _TemplateId; }
            set { SetProperty(ref _TemplateId, value, "TemplateId"); }
        }


        private ICollection<Merlin_BR_DocumentosMesa_Basico_Items> _Merlin_BR_DocumentosMesa_Basico_Items;
        /// <summary>
        /// Swapping the whole collection goes through SetProperty. Adding or removing items inside
        /// the existing set does not.
        /// </summary>
        public virtual ICollection<Merlin_BR_DocumentosMesa_Basico_Items> Merlin_BR_DocumentosMesa_Basico_Items
        {
            get { return _Merlin_BR_DocumentosMesa_Basico_Items; }
            set { SetProperty(ref _Merlin_BR_DocumentosMesa_Basico_Items, value, "Merlin_BR_DocumentosMesa_Basico_Items"); }
        }
    }
}
