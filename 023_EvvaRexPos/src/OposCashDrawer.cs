/*
 * Holds a single cash drawer setting, OpenUsingPin2, whose setter goes through BaseModel's
 * SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;


namespace EvvaRex.Pos
{
    public class OposCashDrawer: BaseModel
    {

        private bool _OpenUsingPin2;

        public bool OpenUsingPin2
        {
            get { return _OpenUsingPin2; }
            set { SetProperty(ref  _OpenUsingPin2, value); }
        }

    }
}
