/*
 * Describes one additional contact of a third party, with phones, fax, mail, area, kinship, id
 * number, address, search key and creation and modification audit columns; every setter routes
 * through BaseModel's SetProperty. ModInfoChanged is the one piece of behaviour. It hooks the
 * instance's PropertyChanged so that later edits to the contact's own columns list the edited
 * column and a fresh DatFechaModifica through AddToUpdateList. Values assigned before the hook,
 * such as while loading, are not listed. Call it once per instance: each call adds another
 * handler, and each handler repeats the stamping.
 */
using System;
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Enums;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public partial class Merlin_Terceros_OtrosContactos : BaseModel
    {
        /// <summary>
        /// NumIdTercero ties the contact to its third party, and IntIdContacto numbers it. Nothing
        /// here assigns IntIdContacto, so a new contact holds 0 until set.
        /// </summary>
        private decimal _NumIdTercero;
        private int _IntIdContacto;
        private string _StrNombreContacto;
        private string _StrTelefonoMovil;
        private string _StrTelefonoFijo;
        private string _StrFax;
        private string _StrEmail;
        private string _StrArea;
        private string _StrusuarioCrea;
        /// <summary>
        /// Non-nullable, so an unset creation date reads as DateTime.MinValue. DatFechaModifica is
        /// nullable and stays null until it is stamped.
        /// </summary>
        private System.DateTime _DatFechaCrea;
        private string _StrUsuarioModifica;
        private Nullable<System.DateTime> _DatFechaModifica;
        private string _StrParentesco;
        private string _StrNitContacto;
        private string _StrDireccionContacto;
        /// <summary>
        /// A plain column. Nothing in this class builds it from the name, phones or other fields,
        /// so callers that change those must refresh it themselves.
        /// </summary>
        private string _StrSearchkey;
        private Merlin_Contratos _Merlin_Contratos;
    
        public decimal NumIdTercero
        {
            get
            {
                return _NumIdTercero;
            }
            set
            {
                SetProperty(ref _NumIdTercero, value);
            }
        }
    
        public int IntIdContacto
        {
            get
            {
                return _IntIdContacto;
            }
            set
            {
                SetProperty(ref _IntIdContacto, value);
            }
        }
    
        public string StrNombreContacto
        {
            get
            {
                return _StrNombreContacto;
            }
            set
            {
                SetProperty(ref _StrNombreContacto, value);
            }
        }
    
        public string StrTelefonoMovil
        {
            get
            {
                return _StrTelefonoMovil;
            }
            set
            {
                SetProperty(ref _StrTelefonoMovil, value);
            }
        }
    
        public string StrTelefonoFijo
        {
            get
            {
                return _StrTelefonoFijo;
            }
            set
            {
                SetProperty(ref _StrTelefonoFijo, value);
            }
        }
    
        public string StrFax
        {
            get
            {
                return _StrFax;
            }
            set
            {
                SetProperty(ref _StrFax, value);
            }
        }
    
        public string StrEmail
        {
            get
            {
                return _StrEmail;
            }
            set
            {
                SetProperty(ref _StrEmail, value);
            }
        }
    
        public string StrArea
        {
            get
            {
                return _StrArea;
            }
            set
            {
                SetProperty(ref _StrArea, value);
            }
        }
    
        public string StrusuarioCrea
        {
            get
            {
                return _StrusuarioCrea;
            }
            set
            {
                SetProperty(ref _StrusuarioCrea, value);
            }
        }
    
        public System.DateTime DatFechaCrea
        {
            get
            {
                return _DatFechaCrea;
            }
            set
            {
                SetProperty(ref _DatFechaCrea, value);
            }
        }
    
        public string StrUsuarioModifica
        {
            get
            {
                return _StrUsuarioModifica;
            }
            set
            {
                SetProperty(ref _StrUsuarioModifica, value);
            }
        }
    
        public Nullable<System.DateTime> DatFechaModifica
        {
            get
            {
                return _DatFechaModifica;
            }
            set
            {
                SetProperty(ref _DatFechaModifica, value);
            }
        }
    
        public string StrParentesco
        {
            get
            {
                return _StrParentesco;
            }
            set
            {
                SetProperty(ref _StrParentesco, value);
            }
        }
    
        public string StrNitContacto
        {
            get
            {
                return _StrNitContacto;
            }
            set
            {
                SetProperty(ref _StrNitContacto, value);
            }
        }
    
        public string StrDireccionContacto
        {
            get
            {
                return _StrDireccionContacto;
            }
            set
            {
                SetProperty(ref _StrDireccionContacto, value);
            }
        }
    
        public string StrSearchkey
        {
            get
            {
                return _StrSearchkey;
            }
            set
            {
                SetProperty(ref _StrSearchkey, value);
            }
        }
    
        [IgnoreAttribute]
        public virtual Merlin_Contratos Merlin_Contratos
        {
            get
            {
                return _Merlin_Contratos;
            }
            set
            {
                SetProperty(ref _Merlin_Contratos, value);
            }
        }

        

        /// <summary>
        /// Keeps the modification data of a contact edited on screen: from now on each change of one of
        /// its columns stamps the modification date and marks the field and the date to be written.
        /// </summary>
        public void ModInfoChanged()
        {
            // The lambda captures this instance and is called for every PropertyChanged the
            // instance raises. For a name that matches no property, GetProperty returns null, the
            // ?. yields null, and the first test returns. A property declared on a base class also
            // returns, because its DeclaringType differs.
            PropertyChanged += (sender, e) =>
            {
                // Only the contact's own columns count; its navigation and the stamp itself do not.
                if (GetType().GetProperty(e.PropertyName)?.DeclaringType != typeof(Merlin_Terceros_OtrosContactos)
                    || e.PropertyName is nameof(DatFechaModifica) or nameof(StrUsuarioModifica) or nameof(Merlin_Contratos)) return;
                // The edited column is listed first, then the date is assigned and listed. For
                // example, setting StrEmail lists "StrEmail", sets DatFechaModifica to the local
                // DateTime.Now, then lists "DatFechaModifica".
                AddToUpdateList(e.PropertyName);
                // If this assignment raises PropertyChanged again, the DatFechaModifica exclusion
                // returns at once, which stops the handler from re-entering itself.
                // StrUsuarioModifica is excluded and never set here, so the caller supplies the
                // user.
                DatFechaModifica = DateTime.Now;
                AddToUpdateList(nameof(DatFechaModifica));
            };
        }
    }
}
