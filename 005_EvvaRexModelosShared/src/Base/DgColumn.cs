/*
 * Pairs a column name with an integer index, both set by the constructor and changeable
 * afterwards.
 */
using System;

namespace EvvaRex.Modelos.Shared.Base {
    public class DgColumn {
        public DgColumn(string name, int index) {
            Name = name;
            Index = index;
        }

        public string Name { get; set; }

        public int Index { get; set; }
    }
}
