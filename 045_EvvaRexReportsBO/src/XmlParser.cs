using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace EvvaRex.ReportsBO
{
    /// <summary>Turns an XML fragment into a report data source: a root whose children hold fields gives one row a child; a root of plain fields gives one row.</summary>
    public static class XmlParser
    {
        public static DataTable BuildDataTableFromXml(string tableName, string xml)
        {
            var table = new DataTable(tableName);
            var root = XElement.Parse(xml);
            var rows = root.Elements().Any() && root.Elements().All(e => e.HasElements)
                ? root.Elements().ToList()
                : new[] { root }.ToList();
            foreach (var row in rows)
            {
                var dataRow = table.NewRow();
                foreach (var field in row.Elements())
                {
                    var name = field.Name.LocalName;
                    if (!table.Columns.Contains(name))
                        table.Columns.Add(name, typeof(string));
                    dataRow[name] = field.Value;
                }
                table.Rows.Add(dataRow);
            }
            return table;
        }
    }
}
