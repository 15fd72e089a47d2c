/*
 * Generic WPF user-control base that stores a feature, a current item and a GUI helper as
 * dependency properties, and a data-access context as a plain property. When Item changes, the
 * static callback finds the owning control, runs the synchronous ItemChanged hook, and then awaits
 * ItemChangedAsync. Subclasses override these two hooks to react when a new item arrives.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.Options;

namespace EvvaRex.Administrativo.Controls.Feature
{
    /// <summary>
    /// TType must derive from BaseModel. GIGuiHelper has no constraint, so any helper type can be
    /// bound.
    /// </summary>
    public class FeatureBaseControl<TType, GIGuiHelper> : UserControl  where TType:BaseModel 
    {



        public static readonly DependencyProperty FeatureProperty =
            DependencyProperty.Register("Feature", typeof(IFeature<TType>), typeof(FeatureBaseControl<TType, GIGuiHelper>),
        new PropertyMetadata((object)null, OnFeatureChanged));
        public IFeature<TType> Feature
        {
            get => (IFeature<TType>)GetValue(FeatureProperty);
            set => SetValue(FeatureProperty, value);
        }

        private static  void OnFeatureChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        public static readonly DependencyProperty ItemProperty =
         DependencyProperty.Register("Item", typeof(TType), typeof(FeatureBaseControl<TType, GIGuiHelper>),
        new PropertyMetadata((object)null, OnItemChanged));

        public TType Item
        {
            get => (TType)GetValue(ItemProperty);
            set => SetValue(ItemProperty, value);
        }

        /// <summary>
        /// Runs as async void, so the code that assigned Item cannot await or catch what
        /// ItemChangedAsync does. ItemChanged always finishes before the async hook starts.
        /// </summary>
        private static async void OnItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FeatureBaseControl<TType, GIGuiHelper> fb)
            {
                fb.ItemChanged();
                await fb.ItemChangedAsync();
            }
        }

        /// <summary>
        /// Context is an ordinary property, not a dependency property. It cannot be a binding
        /// target and raises no change callback.
        /// </summary>
        public DapperContext Context { get; set; }



        public static readonly DependencyProperty GuiHelperProperty =
        DependencyProperty.Register("GuiHelper", typeof(GIGuiHelper), typeof(FeatureBaseControl<TType, GIGuiHelper>),
       new PropertyMetadata((object)null, OnGuiHelperChanged));

        public GIGuiHelper GuiHelper
        {
            get => (GIGuiHelper)GetValue(GuiHelperProperty);
            set => SetValue(GuiHelperProperty, value);
        }

        private static void OnGuiHelperChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FeatureBaseControl<TType, GIGuiHelper> fb)
            {
            }
        }


        /// <summary>
        /// Empty by default. Each time Item changes, an override runs after ItemChanged.
        /// </summary>
        public virtual async Task ItemChangedAsync()
        {

        }

         public virtual void ItemChanged()
        {

        }

    }
}
