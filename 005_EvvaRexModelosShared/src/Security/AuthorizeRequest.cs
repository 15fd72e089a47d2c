/*
 * Carries a request to run a task guarded by a SecurityFlags value, together with a KeyValue for
 * the affected item. SecurityTaskInfo looks the flag up in SecurityFlagsOptions, and
 * IsSupervisionRequired combines that entry with the supervisor data on User. The permission
 * travels as a ZJson string. SetPermision stores it, SetAuthorize rewrites its Allowed value, and
 * IsAllowed reads that value back.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using SystemUser = EvvaRex.Modelos.Shared.ApiCustCare.SystemUser;

namespace EvvaRex.Modelos.Shared.Security
{
    public class AuthorizeRequest : ValidableBase
    {
        public AuthorizeRequest()
        {

        }

        /// <summary>
        /// AuthorizeTask must be a flag listed in SecurityFlagsOptions, or SecurityTaskInfo returns
        /// null.
        /// </summary>
        public AuthorizeRequest(SecurityFlags flag, object keyValue)
        {
            AuthorizeTask = flag;
            KeyValue = keyValue;
        }        
        public SecurityFlags AuthorizeTask { get; set; }

        private SystemUser _User;
        public SystemUser User
        {
            get { return _User; }
            set { SetProperty(ref _User, value); }
        }

        private string _SupervisorPassword;
        public string SupervisorPassword
        {
            get { return _SupervisorPassword; }
            set { SetProperty(ref _SupervisorPassword, value); }
        }

        private string _RequestId;
        public string RequestId
        {
            get { return _RequestId; }
            set { SetProperty(ref _RequestId, value); }
        }

        private string _RequesterObjectId;
        public string RequesterObjectId
        {
            get { return _RequesterObjectId; }
            set { SetProperty(ref _RequesterObjectId, value); }
        }

        private SecurityFlagInfo _SecurityTaskInfo;

        /// <summary>
        /// Every read repeats the table lookup and overwrites the backing field, so the value
        /// always matches the current AuthorizeTask.
        /// </summary>
        public SecurityFlagInfo SecurityTaskInfo
        {
            get
            {
                _SecurityTaskInfo = SecurityFlagsOptions.GetOptionsByFlag(AuthorizeTask);
                return _SecurityTaskInfo;
            }
            private set { SetProperty(ref _SecurityTaskInfo, value); }
        }

        private string _LogDetail;
        public string LogDetail
        {
            get { return _LogDetail; }
            set { SetProperty(ref _LogDetail, value); }
        }

        public string Permission { get; set; }
        public UserCredentials UserCreds { get; set; }

        private bool _IsSupervisionRequired;
        public bool IsSupervisionRequired
        {
            get
            {
                // True only if the flag is supervisable, User has a nonblank SupervisorName, and
                // that name is not IsLike the user's own UserId. For example, a user whose
                // supervisor is themselves needs no supervision. User and the flag's table entry
                // must both be non-null here, or the property access throws.
                _IsSupervisionRequired = SecurityTaskInfo.Supervisable && !User.SupervisorName.IsNullOrEmptyOrWhiteSpace() &&
                                         !User.SupervisorName.IsLike(User.UserId, true);
                return _IsSupervisionRequired;
            }
            private set { SetProperty(ref _IsSupervisionRequired, value); }
        }

        public object KeyValue { get; set; }

        public bool IsAllowed()
        {
            // A blank permission counts as denied before any deserialization is attempted.
            if (Permission.IsNullOrEmptyOrWhiteSpace()) return false;
            return Permission.FromZJson<Permission>(false).Allowed;
        }

        /// <summary>
        /// Overwrites all three values together, replacing any decision stored by an earlier
        /// SetAuthorize.
        /// </summary>
        public void SetPermision(string cryptedPermission, UserCredentials creds, string requesterId)
        {
            Permission = cryptedPermission;
            UserCreds = creds;
            RequesterObjectId = requesterId;
        }

        /// <summary>
        /// Records the supervisor's decision in the stored permission; IsAllowed reads it back.
        /// </summary>
        public void SetAuthorize(bool authorized)
        {
            // A blank permission starts as a new Permission, so only Allowed is set. An existing
            // permission is deserialized first, so its other values survive the re-serialization.
            var permiso = Permission.IsNullOrEmptyOrWhiteSpace() ? new Permission() : Permission.FromZJson<Permission>(false);
            permiso.Allowed = authorized;
            Permission = permiso.ToZJson();
        }
    }
}
