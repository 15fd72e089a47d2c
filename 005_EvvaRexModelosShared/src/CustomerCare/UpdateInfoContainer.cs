/*
 * Wraps a list of UpdateInfo on a BaseModel; the list has no initializer, so it starts null.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.CustomerCare
{
    public class UpdateInfoContainer : BaseModel
    {

        public List<UpdateInfo> UpdatesInfo { get; set; }
    }
}
