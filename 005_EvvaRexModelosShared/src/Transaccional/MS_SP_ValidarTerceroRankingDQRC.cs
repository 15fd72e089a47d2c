using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Marks a contact property whose new value is checked against the ranking lists: the query
    /// Name is called with the contact id, 0 and the value, and answers true when it ranks.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class MS_SP_ValidarTerceroRankingDQRC : Attribute
    {
        public MS_SP_ValidarTerceroRankingDQRC(string name = "SELECT dbo." + nameof(MS_SP_ValidarTerceroRankingDQRC))
        {
            Name = name;
        }

        public string Name { get; }
    }
}
