/*
 * Label whose constructor sets a local right alignment on its content, which a value given in
 * markup then replaces.
 */
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Recursos.Controles.Controls
{
    public class LabelNumeric : Label
    {

        #region Desarrollo
        //constructor 

        public LabelNumeric()
        {
            this.HorizontalContentAlignment = HorizontalAlignment.Right;
        }

        #endregion


    }
}
