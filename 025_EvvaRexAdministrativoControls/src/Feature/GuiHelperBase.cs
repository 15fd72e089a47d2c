/*
 * GUI helper typed to the placeholder entity. It holds a data-access context, a current item and a
 * parent id. Item and ParentId are assigned through the base model's SetProperty, while Context is
 * a plain auto-property.
 */
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Transaccional;
using DummieEntity = EvvaRex.Modelos.Shared.DummieEntity;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.Administrativo.Controls.Feature
{
    public class GuiHelperBase : BaseModel, IGuiHelper<DummieEntity>
    {
        public DapperContext Context { get; set; }

        private DummieEntity _Item;
        public DummieEntity Item { get => _Item;
            set => SetProperty(ref _Item , value);
        }

        private string _ParentId;
        public string ParentId { get => _ParentId;
            set => SetProperty(ref _ParentId , value);
        }
    }

   
   
}
