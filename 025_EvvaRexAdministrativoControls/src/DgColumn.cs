/*
 * Plain pair of a column name and an integer index, both set by the constructor and changeable
 * afterwards.
 */
namespace EvvaRex.Administrativo.Controls
{
    public class DgColumn
    {
        public DgColumn(string name, int index)
        {
            Name = name;
            Index = index;
        }

        public string Name { get; set; }
        public int Index { get; set; }
    }
}
