/*
 * Holds one menu entry: ids, caption, image, command, tooltip, window name, parent links,
 * ordering, a click count, availability flags and fields with a Net suffix. Every property writes
 * a private field through SetProperty from BaseModel. The class holds no child list and no
 * reference to another menu object; entries are linked only through id and string parent fields.
 */
using Newtonsoft.Json;

using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_vw_Menu : BaseModel
    {
        /// <summary>
        /// Plain int with no increment member, so the count changes only when a caller assigns a
        /// new value.
        /// </summary>
        private int _Clicks;
        public int Clicks
        {
            get { return _Clicks; }
            set { SetProperty(ref _Clicks, value); }
        }

        private string _StrIdMenu;
        public string StrIdMenu
        {
            get { return _StrIdMenu; }
            set { SetProperty(ref _StrIdMenu, value); }
        }

        private string _StrOptionName;
        public string StrOptionName
        {
            get { return _StrOptionName; }
            set { SetProperty(ref _StrOptionName, value); }
        }

        private string _StrImagen;
        public string StrImagen
        {
            get { return _StrImagen; }
            set { SetProperty(ref _StrImagen, value); }
        }

        private string _StrComando;
        public string StrComando
        {
            get { return _StrComando; }
            set { SetProperty(ref _StrComando, value); }
        }

        /// <summary>
        /// Three parent links sit side by side: StrParent as a string, and IntIdParent and
        /// IntPseudoParent as nullable ints. Nothing here keeps them consistent or decides which
        /// one applies. The nullable ones read null until set, which differs from an explicit 0.
        /// </summary>
        private string _StrParent;
        public string StrParent
        {
            get { return _StrParent; }
            set { SetProperty(ref _StrParent, value); }
        }

        private string _StrToolTip;
        public string StrToolTip
        {
            get { return _StrToolTip; }
            set { SetProperty(ref _StrToolTip, value); }
        }

        private string _StrWindowName;
        public string StrWindowName
        {
            get { return _StrWindowName; }
            set { SetProperty(ref _StrWindowName, value); }
        }

        /// <summary>
        /// A short rather than a bool, so tests against it compare numbers; any value from -32768
        /// to 32767 is accepted.
        /// </summary>
        private short _IntHasSub;
        public short IntHasSub
        {
            get { return _IntHasSub; }
            set { SetProperty(ref _IntHasSub, value); }
        }

        private int _IntIdApp;
        public int IntIdApp
        {
            get { return _IntIdApp; }
            set { SetProperty(ref _IntIdApp, value); }
        }

        /// <summary>
        /// No uniqueness or range check, so two entries may share the same IntOrden.
        /// </summary>
        private int _IntOrden;
        public int IntOrden
        {
            get { return _IntOrden; }
            set { SetProperty(ref _IntOrden, value); }
        }

        private int? _IntPseudoParent;
        public int? IntPseudoParent
        {
            get { return _IntPseudoParent; }
            set { SetProperty(ref _IntPseudoParent, value); }
        }

        private int? _IntIdParent;
        public int? IntIdParent
        {
            get { return _IntIdParent; }
            set { SetProperty(ref _IntIdParent, value); }
        }

        private bool _AvailableOnNet;
        public bool AvailableOnNet
        {
            get { return _AvailableOnNet; }
            set { SetProperty(ref _AvailableOnNet, value); }
        }

        private bool _RunOnNet;
        public bool RunOnNet
        {
            get { return _RunOnNet; }
            set { SetProperty(ref _RunOnNet, value); }
        }

        private string _ComandoNet;
        public string ComandoNet
        {
            get { return _ComandoNet; }
            set { SetProperty(ref _ComandoNet, value); }
        }

        private string _MenuOptionNet;
        public string MenuOptionNet
        {
            get { return _MenuOptionNet; }
            set { SetProperty(ref _MenuOptionNet, value); }
        }

        /// <summary>
        /// Kept as one string; the class doesn't split or parse it.
        /// </summary>
        private string _MenuOptionParmsNet;
        public string MenuOptionParmsNet
        {
            get { return _MenuOptionParmsNet; }
            set { SetProperty(ref _MenuOptionParmsNet, value); }
        }

        /// <summary>
        /// Nullable bool with three states: null, true and false. IsFavorite == true is false for
        /// both null and false, while IsFavorite != false is true for null.
        /// </summary>
        private bool? _IsFavorite;
        public bool? IsFavorite
        {
            get { return _IsFavorite; }
            set { SetProperty(ref _IsFavorite, value); }
        }

        private bool _AvailableOnMerlin;
        public bool AvailableOnMerlin
        {
            get { return _AvailableOnMerlin; }
            set { SetProperty(ref _AvailableOnMerlin, value); }
        }

    }
}
