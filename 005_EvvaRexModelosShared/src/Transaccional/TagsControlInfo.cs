/*
 * Describes a tags control (entity id, expected count, multiplicity, meta and add-new switches,
 * and group) as plain auto-properties that do not go through SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class TagsControlInfo : BaseModel
    {
        public string IdEntidad { get; set; }
        public int CantidadEsperada { get; set; }
        public string Multiplicidad { get; set; }
        public bool IsMeta { get; set; }
        public bool CanUserAddNew { get; set; }
        public int Grupo { get; set; }
    }
}
