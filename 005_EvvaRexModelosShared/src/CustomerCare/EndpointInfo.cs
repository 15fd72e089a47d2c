/*
 * Describes one endpoint tied to a customer: its ids, Name, Descripcion, EndPointName,
 * DescripcionModo, active flag, token, IdLogistica, machine name, ASHWID and ForzarPerfil. Each
 * property stores into a private field through the inherited SetProperty, matching the other
 * CustomerCare models. The last two properties use expression-bodied accessors but follow the same
 * SetProperty route.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.CustomerCare
{
    public class EndpointInfo : BaseModel
    {
        /// <summary>
        /// CustomerId and EndPointId are decimals while Id and IdLogistica are ints, so mixing them
        /// needs explicit conversion.
        /// </summary>
        decimal _CustomerId;

        public decimal CustomerId
        {
            get { return _CustomerId; }
            set { SetProperty(ref _CustomerId, value); }
        }
        string _Descripcion;

        public string Descripcion
        {
            get { return _Descripcion; }
            set { SetProperty(ref _Descripcion, value); }
        }
        string _Name;

        public string Name
        {
            get { return _Name; }
            set { SetProperty(ref _Name, value); }
        }
        decimal _EndPointId;

        public decimal EndPointId
        {
            get { return _EndPointId; }
            set { SetProperty(ref _EndPointId, value); }
        }
        string _EndPointName;

        public string EndPointName
        {
            get { return _EndPointName; }
            set { SetProperty(ref _EndPointName, value); }
        }
        /// <summary>
        /// A separate int Id beside the decimal EndPointId; the two are distinct properties and
        /// neither is derived from the other.
        /// </summary>
        int _Id;

        public int Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }
        string _DescripcionModo;

        public string DescripcionModo
        {
            get { return _DescripcionModo; }
            set { SetProperty(ref _DescripcionModo, value); }
        }
        bool _IsActive;

        public bool IsActive
        {
            get { return _IsActive; }
            set { SetProperty(ref _IsActive, value); }
        }
        /// <summary>
        /// Stored as a plain string with no checks in the setter.
        /// </summary>
        string _EndPointToken;

        public string EndPointToken
        {
            get { return _EndPointToken; }
            set { SetProperty(ref _EndPointToken, value); }
        }
        int _IdLogistica;

        public int IdLogistica
        {
            get { return _IdLogistica; }
            set { SetProperty(ref _IdLogistica, value); }
        }
        string _machineName;

        public string MachineName
        {
            get { return _machineName; }
            set { SetProperty(ref _machineName, value); }
        }

		/// <summary>
		/// Written on one line with expression-bodied accessors, but it still goes through
		/// SetProperty like the longer properties above.
		/// </summary>
		string _ASHWID;
		public string ASHWID { get => _ASHWID; set => SetProperty(ref _ASHWID, value); }

		/// <summary>
		/// A bool field, so it reads as false until set.
		/// </summary>
		bool _ForzarPerfil;
		public bool ForzarPerfil { get => _ForzarPerfil; set => SetProperty(ref _ForzarPerfil, value); }
	}
}
