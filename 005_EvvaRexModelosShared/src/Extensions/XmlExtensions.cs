using System;
using System.Xml;

namespace EvvaRex.Modelos.Shared.Extensions
{
    /// <summary>
    /// Builds a positional XPath for a node by walking up through parents; the result always starts
    /// with "/" unless the node itself is the root.
    /// </summary>
    public static class XmlExtensions
    {
        public static string GetXPathToNode(this XmlNode node)
        {
            if (node.NodeType == XmlNodeType.Attribute)
            {
                // attributes have an OwnerElement, not a ParentNode; also they have to be matched by name, not found by position
                return String.Format(
                    "{0}/@{1}",
                    ((XmlAttribute)node).OwnerElement.GetXPathToNode(),
                    node.Name
                );
            }
            if (node.ParentNode == null)
            {
                // the only node with no parent is the root node, which has no path
                return "";
            }

            //get the index of this node compared to its parent, counting only nodes of the same name
            int iPos      = 1;
            // Counts earlier siblings with the same name, so the second <item> under a parent
            // gives "item[2]" (XPath indexes from 1).
            XmlNode nnode = node.PreviousSibling;
            while (nnode != null)
            {
                if (nnode.Name == node.Name)
                {
                    iPos++;
                }
                nnode = nnode.PreviousSibling;
            }
            // Text and comment nodes use names like "#text", which appear in the path as they
            // stand.
            return String.Format("{0}/{1}[{2}]", node.ParentNode.GetXPathToNode(), node.Name, iPos);
        }
    }
}
