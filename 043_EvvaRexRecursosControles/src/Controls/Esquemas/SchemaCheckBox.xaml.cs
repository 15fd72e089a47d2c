/*
 * Builds a set of captioned check boxes from a schema item's stored value and writes the whole set
 * back through the base class whenever a box is ticked or cleared. SetValue picks one of three
 * sources: a "~"-separated or single boolean string, a JSON list of holders, or no value at all,
 * which yields unticked boxes. Every holder is then subscribed so IsChecked changes trigger
 * serialization.
 */
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Recursos.Controles.Shared;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System;
using EvvaRex.Helpers;

namespace EvvaRex.Recursos.Controles.Controls.Esquemas
{
    /// <summary>
    /// Lógica de interacción para SchemaCheckBox.xaml
    /// </summary>
    public partial class SchemaCheckBox : SchemaControlBase
    {

        #region [- Constructor -]
        public SchemaCheckBox(){
            InitializeComponent();
        }
        #endregion

        #region [- Dependency Propeties -]
        public static readonly DependencyProperty CheckBoxesProperty =
            DependencyProperty.Register("CheckBoxes", typeof(AsyncObservableCollection<CheckBoxHolder>), typeof(SchemaCheckBox),
                new PropertyMetadata(new AsyncObservableCollection<CheckBoxHolder>()));
        public AsyncObservableCollection<CheckBoxHolder> CheckBoxes {
            get => (AsyncObservableCollection<CheckBoxHolder>)GetValue(CheckBoxesProperty);
            set => SetValue(CheckBoxesProperty, value);
        }
        #endregion

        #region [- Override Methods -]
        public override void SetValue() {
            CheckBoxes = new AsyncObservableCollection<CheckBoxHolder>();
            if (SchemaItem.Value != null) {
                // Box i reads element i of the split value, so a single "true" with three object
                // properties sets only the first box from it and leaves the other two false.
                if (SchemaItem.Value.Contains("~") || ConversionHelper.IsBool(SchemaItem.Value) ) {
                    var values = SchemaItem.Value.Split('~');
                    for (var i = 0; i < SchemaItem.PropiedadesObjeto.Count; i++) {
                        var checkedVal = false;
                        if (values.Count() > i) {
                            checkedVal = ConversionHelper.GetBoolFromString(values[i]);
                        }
                        var newHolder = new CheckBoxHolder {
                            Title = SchemaItem.GetObjectPropValue<string>("CAPTION", i),
                            IsChecked = checkedVal
                        };
                        CheckBoxes.Add(newHolder);
                    }
                }
                else {
                    // Any other non-null value is read as a JSON list, so captions and count come
                    // from the JSON rather than the schema properties.
                    CheckBoxes = new AsyncObservableCollection<CheckBoxHolder>(JsonConvert.DeserializeObject<List<CheckBoxHolder>>(SchemaItem.Value));
                }
            }
            else {
                CheckBoxes = new AsyncObservableCollection<CheckBoxHolder>();
                // The box count follows PropiedadesTitulo while captions are read by the same
                // index from the object properties.
                for (var i = 0; i < SchemaItem.PropiedadesTitulo.Count; i++) {
                    var dataSource = SchemaItem.GetObjectPropValue<string>("DataSource", i);
                    var newHolder = new CheckBoxHolder {
                        Title = SchemaItem.GetObjectPropValue<string>("CAPTION", i),
                        IsChecked = false
                    };
                    CheckBoxes.Add(newHolder);
                }
            }
            // Subscribing after the collection is filled keeps construction from triggering
            // serialization.
            CheckBoxes.ToList().ForEach(holder => {
                holder.PropertyChanged += Holder_PropertyChanged;
            });
        }

        #endregion

        #region [- Event Handlers -]
        private void Holder_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Changes to other holder properties are ignored.
            if (e.PropertyName == "IsChecked")
                SerializeToValue(CheckBoxes, new List<string> { "IsSelected" });
        }
        #endregion

    }
}
