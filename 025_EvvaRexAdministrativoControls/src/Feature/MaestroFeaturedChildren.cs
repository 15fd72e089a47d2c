/*
 * Generic user control for a list of child items under a parent item, linked to a feature set that
 * tracks the featured child and validates it. Selecting a child copies it into
 * FeatureSet.FeaturedElement, moves the property-changed subscription from the old child to the
 * new one, and can validate at once. After that, each property edit on the selected child is
 * validated unless the property is listed as ignorable or the feature set is loading an item.
 * Setting FeatureSet also makes its first feature the Feature. FeatureSet must be set before
 * SelectedItem, because the selection callback reads it directly.
 */
using EvvaRex.BussinessObjects.Options;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Linq;
using System.Windows.Controls;

using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;

namespace EvvaRex.Administrativo.Controls.Feature
{
    public class MaestroFeaturedChildren<TParent, UChild, GIGuiHelper> : UserControl where TParent : BaseModel
        where UChild : BaseModel where GIGuiHelper : IGuiHelper<TParent>
    {
        #region Items
        /// <summary>
        /// Items has no change callback. Replacing or editing the collection does not touch
        /// SelectedItem or FeatureSet.
        /// </summary>
        public static readonly DependencyProperty ItemsProperty =
                     DependencyProperty.Register("Items", typeof(ObservableCollection<UChild>), typeof(MaestroFeaturedChildren<TParent, UChild, GIGuiHelper>), new PropertyMetadata((object)(null)));

        public ObservableCollection<UChild> Items
        {
            get => (ObservableCollection<UChild>)GetValue(ItemsProperty);
            set => SetValue(ItemsProperty, value);
        }

        public static readonly DependencyProperty SelectedItemProperty =
                                 DependencyProperty.Register("SelectedItem", typeof(UChild), typeof(MaestroFeaturedChildren<TParent, UChild, GIGuiHelper>), new PropertyMetadata((object)(null), OnSelectedItemChanged));

        public UChild SelectedItem
        {
            get => (UChild)GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// The old item is unsubscribed only when it is a BaseModelPrimario. A new non-null
        /// selection is expected to be a BaseModelPrimario too, because it is cast with as and
        /// subscribed to directly.
        /// </summary>
        private static async void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MaestroFeaturedChildren<TParent, UChild, GIGuiHelper> m)
            {
                if (e.OldValue is BaseModelPrimario oldItem)
                    oldItem.PropertyChanged -= m.SelectedItem_PropertyChanged;

                // FeaturedElement is updated even when the selection is cleared to null. This
                // keeps the feature set from pointing at a deselected child.
                m.FeatureSet.FeaturedElement = m.SelectedItem;
                if (m.SelectedItem != null)
                {
                    (m.SelectedItem as BaseModelPrimario).PropertyChanged += m.SelectedItem_PropertyChanged;

                    // Defaults to false. When enabled, validation runs with a null property name,
                    // whereas later edits pass the name of the changed property.
                    if ((m.ValidateOnSelectedItemChanged))
                        await m._validator.Validate(m.FeatureSet.FeaturedElement, m.FeatureSet, null, m.FeatureSet.Context);
                }

            }
        }

        /// <summary>
        /// Fires for every property change on the subscribed child. It is skipped while
        /// FeatureSet.LoadingItem is true, so values being loaded into the item do not trigger
        /// validation.
        /// </summary>
        private async void SelectedItem_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!FeatureSet.IgnorablePropertiesChanged.Contains(e.PropertyName) && !FeatureSet.LoadingItem)
                await _validator.Validate(FeatureSet.FeaturedElement, FeatureSet, e.PropertyName, FeatureSet.Context);
        }
        #endregion



        #region FeatureSet
        public static readonly DependencyProperty FeatureSetProperty =
                             DependencyProperty.Register("FeatureSet", typeof(IFeatureSet<UChild>), typeof(MaestroFeaturedChildren<TParent, UChild, GIGuiHelper>),
                             new PropertyMetadata((object)(null), OnFeatureSetChanged));

        public IFeatureSet<UChild> FeatureSet
        {
            get => (IFeatureSet<UChild>)GetValue(FeatureSetProperty);
            set => SetValue(FeatureSetProperty, value);
        }

        private static void OnFeatureSetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Example: a set whose Features are [A, B] makes A the Feature, and an empty Features
            // list makes Feature null.
            if (d is MaestroFeaturedChildren<TParent, UChild, GIGuiHelper> m)
                m.Feature = m.FeatureSet.Features.FirstOrDefault();
        }
        #endregion


        #region Feature
        public static readonly DependencyProperty FeatureProperty =
                             DependencyProperty.Register("Feature", typeof(IFeature<UChild>), typeof(MaestroFeaturedChildren<TParent, UChild, GIGuiHelper>),
                             new PropertyMetadata((object)(null)));

        public IFeature<UChild> Feature
        {
            get => (IFeature<UChild>)GetValue(FeatureProperty);
            set => SetValue(FeatureProperty, value);
        }
        #endregion



        #region ValidateOnSelectedItemChanged
        public static readonly DependencyProperty ValidateOnSelectedItemChangedProperty =
        DependencyProperty.Register("ValidateOnSelectedItemChanged", typeof(bool), typeof(MaestroFeaturedChildren<TParent, UChild, GIGuiHelper>),
        new PropertyMetadata(false)
       );

        public bool ValidateOnSelectedItemChanged
        {
            get => (bool)this.GetValue(ValidateOnSelectedItemChangedProperty);
            set => SetValue(ValidateOnSelectedItemChangedProperty, value);
        }
        #endregion

        #region Item
        /// <summary>
        /// Typed by TParent, the same type the GIGuiHelper constraint is built on.
        /// </summary>
        public static readonly DependencyProperty ItemParentProperty =
                             DependencyProperty.Register("ItemParent", typeof(TParent), typeof(MaestroFeaturedChildren<TParent, UChild, GIGuiHelper>),
                             new PropertyMetadata((object)(null)));

        public TParent ItemParent
        {
            get => (TParent)GetValue(ItemParentProperty);
            set => SetValue(ItemParentProperty, value);
        }
        #endregion

        /// <summary>
        /// One validator per control instance, shared by the selection callback and the per-edit
        /// handler.
        /// </summary>
        FeatureValidationBase<UChild> _validator = new FeatureValidationBase<UChild>();
    }
}
