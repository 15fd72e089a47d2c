/*
 * Describes one selectable feature (page) of a feature set for model type T: its identity, display
 * order, the image and control assembly used to show it, its commands, an optional selection
 * callback, and flags for permission, visibility, mode and default choice. The name, commands,
 * asset, IsAllowed, IdModo and IsDefault setters go through SetProperty, Visible uses
 * SetPropertyNocheckChange, and the rest are plain auto-properties.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Options
{
    public class FeatureBase<T> : BaseModel, IFeature<T> where T : BaseModel
    {
        /// <summary>
        /// Defaults to a one-element array holding Administrative. LicenceControlBase in
        /// FeatureSetBase looks this array up in the cache, and when the result's State is false it
        /// clears IsAllowed and swaps PageControl for the no-licence view.
        /// </summary>
        public DnaElements[] Dna { get; set; } = new DnaElements[] { DnaElements.Administrative };

        public List<ValidationItem<T>> ValidationSet { get; set; } = new List<ValidationItem<T>>();

        #region Constructors

        public FeatureBase() : base()
        {
        }

        public FeatureBase(string featureName) : base()
        {
            // Assigned through the property rather than the backing field, so the value goes
            // through SetProperty.
            FeatureName = featureName;
        }


        #endregion

        #region 1. Public Properties

        /// <summary>
        /// Each instance gets a fresh GUID string when it is constructed, so two features have
        /// different ids unless one is assigned explicitly.
        /// </summary>
        public string PageId { get; set; } = Guid.NewGuid().ToString();
        public Features FeatureId { get; set; }
        public int Order { get; set; }

        private string _FeatureName;
        public string FeatureName
        {
            get { return _FeatureName; }
            set { SetProperty(ref _FeatureName, value); }
        }

        private List<DelegateCommandBase> _Commands;
        public List<DelegateCommandBase> Commands
        {
            get { return _Commands; }
            set { SetProperty(ref _Commands, value); }
        }

        /// <summary>
        /// This is null unless a caller assigns it, so invoke it only after a null check.
        /// </summary>
        public Func<T, IFeature<T>, Task> OnFeatureSelected { get; set; } = null;

        /// <summary>
        /// es el asset, que va a identificar visualmente a la caracteristica
        /// </summary>
        private string _PageAsset;
        public string PageAsset
        {
            get
            {
                // While the field is unset or set to null, the getter returns a fixed default
                // image path, so assigning null restores that default.
                return _PageAsset == null ? @"/EvvaRex.Recursos.Imagenes;component/Resources/Industry - 01.png" : _PageAsset;
            }
            set { SetProperty(ref _PageAsset, value); }
        }

        public string PageAssembly { get; set; } = "EvvaRex.Administrativo.Controls";

        /// <summary>
        /// es la UC, que va actuar como items dentro de la caracteristica
        /// </summary>
        public string PageControl { get; set; }

        public DapperContext Context { get; set; }

        private bool _IsAllowed;
        public bool IsAllowed
        {
            get { return _IsAllowed; }
            set { SetProperty(ref _IsAllowed, value); }
        }


        private bool _Visible;
        public bool Visible
        {
            get { return _Visible; }
            set { SetPropertyNocheckChange(ref _Visible, value); }
        }

        private int _IdModo;
        public int IdModo
        {
            get { return _IdModo; }
            set { SetProperty(ref _IdModo, value); }
        }

        private bool _IsDefault;
        public bool IsDefault
        {
            get { return _IsDefault; }
            set { SetProperty(ref _IsDefault, value); }
        }


        #endregion

    }

}
