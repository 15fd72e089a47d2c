using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    ///Used by repository EvvaRex_SoaUpdates_CustomersRepository.
    ///<para>
    ///Table: EvvaRex_SoaUpdates_Customers
    ///</para>
    ///<para>
    ///Primary Keys:
    ///<br> - UpdateId</br>
    ///<br> - CustomerId</br>
    ///</para>
    ///</summary>   
    public class EvvaRex_SoaUpdates_Customers : BaseModel
    {
        /// <summary>
        ///<para>
        ///Database table: EvvaRex_SoaUpdates_Customers
        ///</para>
        /// <para>
        ///Table Field Name: UpdateId
        ///</para>
        /// <para>        
        ///Type: numeric(30,0)
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        ///<para>
        ///Primary Key
        ///</para>
        /// </summary>
        private decimal _updateId;
        /// <summary>
        /// This forms the key together with CustomerId, so there is one row per update per
        /// customer.
        /// </summary>
        public decimal UpdateId
        {
            get { return _updateId; }
            set { SetProperty(ref _updateId, value, nameof(UpdateId)); }
        }
        /// <summary>
        ///<para>
        ///Database table: EvvaRex_SoaUpdates_Customers
        ///</para>
        /// <para>
        ///Table Field Name: CustomerId
        ///</para>
        /// <para>        
        ///Type: numeric(30,0)
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        ///<para>
        ///Primary Key
        ///</para>
        /// </summary>
        private decimal _customerId;
        public decimal CustomerId
        {
            get { return _customerId; }
            set { SetProperty(ref _customerId, value, nameof(CustomerId)); }
        }
        /// <summary>
        ///<para>
        ///Database table: EvvaRex_SoaUpdates_Customers
        ///</para>
        /// <para>
        ///Table Field Name: ActualStage
        ///</para>
        /// <para>        
        ///Type: int
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        /// </summary>
        private int _actualStage;
        /// <summary>
        /// The column is a not nullable int, so a new instance starts at 0 until it is set.
        /// </summary>
        public int ActualStage
        {
            get { return _actualStage; }
            set { SetProperty(ref _actualStage, value, nameof(ActualStage)); }
        }
        /// <summary>
        ///<para>
        ///Database table: EvvaRex_SoaUpdates_Customers
        ///</para>
        /// <para>
        ///Table Field Name: StartedDate
        ///</para>
        /// <para>        
        ///Type: datetime(23,3)
        ///</para>
        /// <para>
        ///Nullable: True
        ///</para>
        /// </summary>
        private DateTime? _startedDate;
        /// <summary>
        /// SQL Server datetime stores milliseconds in steps of .000, .003 and .007. For example,
        /// 12.005 seconds comes back as 12.007, so a value may not compare equal after a round
        /// trip.
        /// </summary>
        public DateTime? StartedDate
        {
            get { return _startedDate; }
            set { SetProperty(ref _startedDate, value, nameof(StartedDate)); }
        }
        /// <summary>
        ///<para>
        ///Database table: EvvaRex_SoaUpdates_Customers
        ///</para>
        /// <para>
        ///Table Field Name: FinishedDate
        ///</para>
        /// <para>        
        ///Type: datetime(23,3)
        ///</para>
        /// <para>
        ///Nullable: True
        ///</para>
        /// </summary>
        private DateTime? _finishedDate;
        /// <summary>
        /// This is nullable and independent of StartedDate. Nothing here keeps FinishedDate later
        /// than StartedDate.
        /// </summary>
        public DateTime? FinishedDate
        {
            get { return _finishedDate; }
            set { SetProperty(ref _finishedDate, value, nameof(FinishedDate)); }
        }
        /// <summary>
        ///<para>
        ///Database table: EvvaRex_SoaUpdates_Customers
        ///</para>
        /// <para>
        ///Table Field Name: UpdateLog
        ///</para>
        /// <para>        
        ///Type: text(2147483647)
        ///</para>
        /// <para>
        ///Nullable: True
        ///</para>
        /// </summary>
        private string _updateLog;
        /// <summary>
        /// The column can hold up to 2,147,483,647 (2^31 − 1). Each set replaces the whole string,
        /// so appending means reading, concatenating and assigning, which gives one notification.
        /// </summary>
        public string UpdateLog
        {
            get { return _updateLog; }
            set { SetProperty(ref _updateLog, value, nameof(UpdateLog)); }
        }
        /// <summary>
        ///<para>
        ///Database table: EvvaRex_SoaUpdates_Customers
        ///</para>
        /// <para>
        ///Table Field Name: UniqueIdByCustomer
        ///</para>
        /// <para>        
        ///Type: varchar(50)
        ///</para>
        /// <para>
        ///Nullable: True
        ///</para>
        /// </summary>
        private string _uniqueIdByCustomer;
        /// <summary>
        /// This is nullable and limited to 50 characters. It is outside the key, so nothing here
        /// keeps it unique.
        /// </summary>
        public string UniqueIdByCustomer
        {
            get { return _uniqueIdByCustomer; }
            set { SetProperty(ref _uniqueIdByCustomer, value, nameof(UniqueIdByCustomer)); }
        }
        /// <summary>
        ///<para>Referneces to: EvvaRex_SoaCustomers.CustomerId</para>
        ///<para>Navigation property</para>
        /// <para>Name: EvvaRex_SoaCustomer</para> 
        ///</summary>
        private EvvaRex_SoaCustomer _evvaRex_SoaCustomer;
        /// <summary>
        /// This refers to EvvaRex_SoaCustomers.CustomerId. Nothing here keeps it in step with the
        /// CustomerId property, so both must be changed together.
        /// </summary>
        public virtual EvvaRex_SoaCustomer EvvaRex_SoaCustomer
        {
            get { return _evvaRex_SoaCustomer; }
            set { SetProperty(ref _evvaRex_SoaCustomer, value, nameof(EvvaRex_SoaCustomer)); }
        }
        /// <summary>
        ///<para>Referneces to: EvvaRex_SoaUpdates.UpdateId</para>
        ///<para>Navigation property</para>
        /// <para>Name: EvvaRex_SoaUpdates</para> 
        ///</summary>
        private EvvaRex_SoaUpdatesS _evvaRex_SoaUpdates;
        /// <summary>
        /// This refers to EvvaRex_SoaUpdates.UpdateId. Nothing here keeps it in step with the
        /// UpdateId property.
        /// </summary>
        public virtual EvvaRex_SoaUpdatesS EvvaRex_SoaUpdates
        {
            get { return _evvaRex_SoaUpdates; }
            set { SetProperty(ref _evvaRex_SoaUpdates, value, nameof(EvvaRex_SoaUpdates)); }
        }
        /// <summary>
        ///<para>
        ///Database table: EvvaRex_SoaUpdates_Customers
        ///</para>
        /// <para>
        ///Table Field Name: DownloadUpdateUrl
        ///</para>
        /// <para>        
        ///Type: varchar(500)
        ///</para>
        /// <para>
        ///Nullable: True
        ///</para>
        /// </summary>
        private string _DownloadUpdateUrl;
        /// <summary>
        /// This is nullable and limited to 500 characters, so readers must handle a row without a
        /// download address.
        /// </summary>
        public string DownloadUpdateUrl
        {
            get { return _DownloadUpdateUrl; }
            set { SetProperty(ref _DownloadUpdateUrl, value, nameof(DownloadUpdateUrl)); }
        }


    }
}
