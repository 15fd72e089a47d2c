/*
 * Carries one update entry: a decimal id, a version string, a date and a description. Each value
 * is kept in a backing field and written only through BaseModel.SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace EvvaRex.Modelos.Shared.CustomerCare
{
    /// <summary>
    /// Update info model
    /// </summary>
    public class UpdateInfo : BaseModel
    {
        #region Propiedades

        private decimal _Id;
        /// <summary>
        /// The id is a decimal, not an integer, so a caller taking it from an integer key has to
        /// convert it.
        /// </summary>
        public decimal Id
        {
            get
            {
                return _Id;
            }
            set
            {
                SetProperty(ref _Id, value);
            }
        }

        private string _Version;
        /// <summary>
        /// The version is free text; nothing here parses or compares it, so ordering entries by
        /// version is left to callers.
        /// </summary>
        public string Version
        {
            get
            {
              return _Version;
            }
            set
            {
                SetProperty(ref _Version, value);
            }
        }

        private DateTime _Date;
        /// <summary>
        /// Because DateTime is a value type, Date reads as DateTime.MinValue until a value is set.
        /// </summary>
        public DateTime Date
        {
            get
            {
               return _Date;
            }
            set
            {
                SetProperty(ref _Date, value);
            }
        }

        private string _Description;
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                SetProperty(ref _Description, value);
            }
       }

        #endregion
    }
}
