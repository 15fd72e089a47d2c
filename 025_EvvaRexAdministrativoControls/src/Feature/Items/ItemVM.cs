/*
 * Declares ItemVM as a MaestroFeatured view model typed by Merlin_ConceptosFacturacion and
 * ItemInfoGUIHelper. It adds no members of its own, and its constructor only calls the base
 * constructor.
 */
using EvvaRex.Administrativo.BO;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System.Timers;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
    public class ItemVM : MaestroFeatured<Merlin_ConceptosFacturacion, ItemInfoGUIHelper>
    {
        public ItemVM() : base()
        {

        }
    }
}
