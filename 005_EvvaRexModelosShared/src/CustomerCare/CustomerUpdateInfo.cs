/*
 * Carries one customer's software update record: the customer's id, identification and name, a
 * version, start, finish and record dates, an update description, and the current stage. Each
 * property keeps a private backing field, and its setter goes through the inherited SetProperty
 * instead of writing the field directly. Changes therefore flow through the base class, so a new
 * property should follow the same field-plus-SetProperty shape.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.CustomerCare
{
    public class CustomerUpdateInfo : BaseModel
    {
        /// <summary>
        /// Identifiers here are decimals, so an unset CustomerId reads as 0.
        /// </summary>
        decimal _CustomerId;

        public decimal CustomerId
        {
            get { return _CustomerId; }
            set { SetProperty(ref _CustomerId, value); }
        }
        string _Identification;

        public string Identification
        {
            get { return _Identification; }
            set { SetProperty(ref _Identification, value); }
        }
        string _CustomerName;

        public string CustomerName
        {
            get { return _CustomerName; }
            set { SetProperty(ref _CustomerName, value); }
        }
        string _Version;

        public string Version
        {
            get { return _Version; }
            set { SetProperty(ref _Version, value); }
        }
        /// <summary>
        /// Nullable, so an unset start time stays null rather than taking a default date.
        /// </summary>
        DateTime? _StartedDate;

        public DateTime? StartedDate
        {
            get { return _StartedDate; }
            set { SetProperty(ref _StartedDate, value); }
        }
        DateTime? _FinishedDate;

        public DateTime? FinishedDate
        {
            get { return _FinishedDate; }
            set { SetProperty(ref _FinishedDate, value); }
        }
        /// <summary>
        /// Unlike StartedDate and FinishedDate, this is not nullable; if never assigned it reads as
        /// DateTime.MinValue.
        /// </summary>
        DateTime _Date;

        public DateTime Date
        {
            get { return _Date; }
            set { SetProperty(ref _Date, value); }
        }
        string _UpdateDescription;

        public string UpdateDescription
        {
            get { return _UpdateDescription; }
            set { SetProperty(ref _UpdateDescription, value); }
        }
        string _StageName;

        public string StageName
        {
            get { return _StageName; }
            set { SetProperty(ref _StageName, value); }
        }
        /// <summary>
        /// The stage is kept as an int number, with StageName and StageDescription held separately
        /// alongside it.
        /// </summary>
        int _ActualStage;

        public int ActualStage
        {
            get { return _ActualStage; }
            set { SetProperty(ref _ActualStage, value); }
        }
        string _StageDescription;

        public string StageDescription
        {
            get { return _StageDescription; }
            set { SetProperty(ref _StageDescription, value); }
        }
        /// <summary>
        /// A decimal like CustomerId, so it also defaults to 0 when not set.
        /// </summary>
        decimal _UpdateId;

        public decimal UpdateId
        {
            get { return _UpdateId; }
            set { SetProperty(ref _UpdateId, value); }
        }
    }
}
