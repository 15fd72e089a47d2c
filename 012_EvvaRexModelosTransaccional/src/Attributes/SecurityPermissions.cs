/*
 * Holds one permission entry: a flag, a security path, a parent, a method name, and the notifying
 * properties Allowed, Supervised and ToolTip. These three notifying properties are written through
 * SetProperty. The object listens to its own PropertyChanged so that ToolTip follows Allowed. When
 * Allowed is false, ToolTip gets the blocked-by-security label, and when it is true, ToolTip
 * becomes empty.
 */
namespace EvvaRex.Modelos.Transaccional.Attributes
{
    using System.ComponentModel;

    using EvvaRex.Modelos.Shared.Base;
    using EvvaRex.Modelos.Shared.Enums;
    using EvvaRex.Modelos.Shared.Security;
    using EvvaRex.Recursos.Lenguaje;

    public class SecurityPermissions : BaseModel
    {
        private bool _Allowed;

        private bool _Supervised;

        private string _ToolTip;

        public SecurityPermissions()
        {
            // Subscribing here ties every instance's ToolTip to its Allowed value from
            // construction onward, with no caller needing to wire it.
            this.PropertyChanged += this.SecurityPermissions_PropertyChanged;
        }

        public SecurityFlags Flag { get; set; }

        public string SecurityPath { get; set; }

        public string Parent { get; set; }

        public string MethodName { get; set; }

        public bool Allowed
        {
            get => this._Allowed;
            set => this.SetProperty(ref this._Allowed, value);
        }

        public bool Supervised
        {
            get => this._Supervised;
            set => this.SetProperty(ref this._Supervised, value);
        }

        public string ToolTip
        {
            get => this._ToolTip;
            set => this.SetProperty(ref this._ToolTip, value);
        }

        private void SecurityPermissions_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The name is matched as a literal string, so renaming Allowed requires changing it
            // here too. Events for ToolTip itself are ignored by this test, so setting ToolTip
            // below does not re-enter this branch.
            if (e.PropertyName == "Allowed")
            {
                if (!this.Allowed)
                {
                    this.ToolTip = Labels.SEGURIDAD_BloqueadoPorSeguridad;
                }
                else
                {
                    this.ToolTip = string.Empty;
                }
            }
        }
    }
}
