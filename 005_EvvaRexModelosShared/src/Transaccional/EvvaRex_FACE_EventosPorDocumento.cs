/*
 * Holds one event recorded against a document: a decimal Id, the document's text id, a base
 * document's text id, an event number and its date. It also carries two navigation properties and
 * the tagging members of IEtiquetable, and every one of these carries [Ignore], so of the members
 * declared here SQLite-net maps only the five scalar properties. The tagging members identify the
 * row through Id and ClassName, describe it through StrIdDocumento, and offer through TagGrupos a
 * single fixed tag group.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using SQLite;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_FACE_EventosPorDocumento : BaseModel, IEtiquetable
    {
        /// <summary>
        /// Navigation to the send-queue entry. Like the other navigation property it carries
        /// [Ignore], so SQLite-net does not map it to a column.
        /// </summary>
        private EvvaRex_FACE_SendQueue _EvvaRex_FACE_SendQueue;

        [Ignore]
        public EvvaRex_FACE_SendQueue EvvaRex_FACE_SendQueue
        {
            get { return _EvvaRex_FACE_SendQueue; }
            set { SetProperty(ref _EvvaRex_FACE_SendQueue, value); }
        }

        private decimal _Id;
        private string _StrIdDocumento;
        private int _IdEvento;
        private System.DateTime _FechaEvento;
        private string _StrIdDocumentoBase;
        private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;

        public decimal Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }

        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value); }
        }

        public int IdEvento
        {
            get { return _IdEvento; }
            set { SetProperty(ref _IdEvento, value); }
        }

        /// <summary>
        /// Not nullable: an event created without a date keeps DateTime.MinValue, and that is the
        /// value stored.
        /// </summary>
        public System.DateTime FechaEvento
        {
            get { return _FechaEvento; }
            set { SetProperty(ref _FechaEvento, value); }
        }

        public string StrIdDocumentoBase
        {
            get { return _StrIdDocumentoBase; }
            set { SetProperty(ref _StrIdDocumentoBase, value); }
        }

        [Ignore]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get { return _Merlin_MovimientoDocumentosFacturacion_Enc; }
            set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); }
        }

        /// <summary>
        /// Returns Id boxed as object. It must stay the value of the property that KeyName names,
        /// so changing the key means changing both members together.
        /// </summary>
        [Ignore()]
        public object TagIdEntidad { get { return Id; } }

        [Ignore()]
        public List<EvvaRexTagsGroups> FiltroGrupo { get; set; }

        /// <summary>
        /// nameof keeps these strings in step when the class or Id is renamed, where a literal
        /// would go stale.
        /// </summary>
        [Ignore()]
        public string ClassName { get { return nameof(EvvaRex_FACE_EventosPorDocumento); } }

        [Ignore()]
        public string KeyName { get { return nameof(Id); } }

        [Ignore()]
        public int TagTipoEntidad { get { return (int)TipoEntidadEtiquetable.EvvaRex_FACE_EventosPorDocumento; } }

        /// <summary>
        /// Uses the document's text id, so a row whose StrIdDocumento is null has a null
        /// description.
        /// </summary>
        [Ignore()]
        public string DescripcionEntidad { get { return StrIdDocumento; } }

        [Ignore()]
        public string Titulo { get { return "Motivo rechazo"; } }

        [Ignore()]
        public bool LockQueryTags { get; set; }

        [Ignore()]
        public List<EvvaRex_Tags> Tags { get; set; }

        private ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> _Etiquetas;
        [Ignore()]
        public ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> Etiquetas
        {
            get
            { return _Etiquetas; }
            set { SetProperty(ref _Etiquetas, value); }
        }

        /// <summary>
        /// Each read builds a new collection holding one new group. Edits to the returned
        /// collection or its group are lost on the next read, and two reads never return the same
        /// instance. The group's values, including IdGrupoTag 65 and CanUserAddNew false, are fixed
        /// here.
        /// </summary>
        [Ignore()]
        public ObservableCollection<EvvaRex_GrupoTag> TagGrupos
        {
            get
            {
                return new ObservableCollection<EvvaRex_GrupoTag>()
                {
                    new EvvaRex_GrupoTag()
                    {
                        IdGrupoTag = 65,
                        CanUserAddNew = false,
                        NombreGrupoTag = $"FACE Motivos de rechazo factura electrónica",
                        CantidadEsperada = 1,
                        Multiplicidad = "<="
                    }
                };
            }
        }
    }
}
