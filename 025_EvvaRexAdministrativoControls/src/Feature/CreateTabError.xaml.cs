/*
 * A user control built on the feature base, using the placeholder entity and the base GUI helper.
 * It exposes an error message and an entity as bindable dependency properties.
 */
using System;
using System.Windows.Controls;
using EvvaRex.Modelos.Transaccional;
using DummieEntity = EvvaRex.Modelos.Shared.DummieEntity;
using System.Windows;

namespace EvvaRex.Administrativo.Controls.Feature
{
    public partial class CreateTabError:FeatureBaseControl<DummieEntity,GuiHelperBase>
    {
        /// <summary>
        /// ErrorText shows "Error Loading" until a value is set or bound, because that string is
        /// the registered default.
        /// </summary>
        public static readonly DependencyProperty ErrorTextProperty =
                 DependencyProperty.Register("ErrorText", typeof(String), typeof(CreateTabError), new PropertyMetadata("Error Loading"));

        public CreateTabError()
        {
            InitializeComponent();

        }

        public string ErrorText
        {
            get
            {
                return (string)GetValue(ErrorTextProperty);
            }
            set
            {
                this.SetValue(ErrorTextProperty, value);
            }
        }


        /// <summary>
        /// Entity is stored in its own dependency property. It is separate from the inherited Item
        /// property, so setting it does not run the base class's item-change hooks.
        /// </summary>
        public DummieEntity Entity
        {
            get
            {
                return (DummieEntity)GetValue(EntityProperty);
            }
            set
            {
                SetValue(EntityProperty, value);
            }
        }

        public static readonly DependencyProperty EntityProperty =
                DependencyProperty.Register("Entity", typeof(DummieEntity), typeof(CreateTabError));
    }
}
