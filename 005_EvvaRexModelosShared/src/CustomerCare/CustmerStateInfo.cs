/*
 * Model holding one customer's state record. Every property is backed by a private field and
 * written through BaseModel's SetProperty instead of by direct field assignment. Nothing here
 * checks or derives values: each property is set independently by whoever fills the model.
 */
using System;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.CustomerCare
{
    public class CustmerStateInfo : BaseModel
    {
        private decimal _CustomerId;
        private string _Identification;
        private string _Name;
        /// <summary>
        /// Stored exactly as given; the setter does no validation or trimming.
        /// </summary>
        private string _ServerToken;
        /// <summary>
        /// Both flags start false until they are set.
        /// </summary>
        private bool _Archivos2020Convertidos;
        private bool _IsActive;
        /// <summary>
        /// The DateTime fields default to DateTime.MinValue until assigned, so a model that was
        /// never filled reads as that value and not as a missing date.
        /// </summary>
        private DateTime _FechaLimiteMantenimiento;
        private string _Version;
        private DateTime _Date;

         
        public decimal CustomerId
        {
            get { return _CustomerId; }
            set
            {
                // Any new property should follow this same pattern of routing writes through
                // SetProperty with a ref to its backing field.
                SetProperty(ref _CustomerId, value);
            }
        }

         
        public string Identification
        {
            get { return _Identification; }
            set
            {
                SetProperty(ref _Identification, value);
            }
        }

         
        public string Name
        {
            get { return _Name; }
            set
            {
                SetProperty(ref _Name, value);
            }
        }

         
        public string ServerToken
        {
            get { return _ServerToken; }
            set
            {
                SetProperty(ref _ServerToken, value);
            }
        }

         
        public bool Archivos2020Convertidos
        {
            get { return _Archivos2020Convertidos; }
            set
            {
                SetProperty(ref _Archivos2020Convertidos, value);
            }
        }

         
        public bool IsActive
        {
            get { return _IsActive; }
            set
            {
                SetProperty(ref _IsActive, value);
            }
        }

         
        public DateTime FechaLimiteMantenimiento
        {
            get { return _FechaLimiteMantenimiento; }
            set
            {
                SetProperty(ref _FechaLimiteMantenimiento, value);
            }
        }

         
        public string Version
        {
            get { return _Version; }
            set
            {
                SetProperty(ref _Version, value);
            }
        }

         
        public DateTime Date
        {
            get { return _Date; }
            set
            {
                SetProperty(ref _Date, value);
            }
        }
    }
     
}
