/*
 * Contract for a rule set over two BaseModel types: a list of ValidationItem entries plus a Match
 * test on a child.
 */
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Tools.Dapper
{
    public interface IConcept<TParent, TChild>  where TParent : BaseModel
                                                where TChild : BaseModel
    {
        List<ValidationItem<TParent, TChild>> ValidationSet { get; set; }

        bool Match(TChild child);
    }
}
