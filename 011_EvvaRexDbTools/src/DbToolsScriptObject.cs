/*
 * Observable model holding one database object type, stored through the base SetProperty helper.
 */
using Microsoft.SqlServer.Management.Smo;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.DbTools
{
    public class DbToolsScriptObject : BaseModel
    {
        private DbObjectTypes _ObjectType;

        public DbObjectTypes ObjectType
        {
            get => _ObjectType;
            set => SetProperty(ref _ObjectType, value);
        }
    }
}
