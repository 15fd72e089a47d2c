/*
 * Base class for schema-driven WPF input controls that keeps a string Value in step with an
 * EvvaRexSchemaItem. Assigning SchemaItem copies its Encabezado and Value into Title and Value.
 * Each later Value change is written back into SchemaItem.Value and reported through ValueChanged.
 * On Loaded, derived classes get LoadProperties and then SetValue to build their own state, and
 * only after that is Creando cleared, so values set during construction and loading raise no
 * event. IsEnabledHandler feeds IsEnabledHandling, which derived controls may override.
 */
using Newtonsoft.Json;
using EvvaRex.BussinessObjects.FilesBO.Schema;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Recursos.Controles.Shared;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Recursos.Controles.Controls.Esquemas
{
    public class SchemaControlBase : UserControl,ISchemaControl
    {
        /// <summary>
        /// True until the Loaded handler has run. While it is true, OnValueChanged drops events, so
        /// setting it back to true later also silences notifications.
        /// </summary>
        public bool Creando { get; set; } = true;

        public SchemaControlBase()
        {
            this.Loaded += SchemaControlBase_Loaded;
        }

        private void SchemaControlBase_Loaded(object sender, RoutedEventArgs e)
        {
            LoadProperties();
            // Runs after LoadProperties and before Creando is cleared, so any Value a derived
            // SetValue writes during loading stays silent.
            SetValue();
            Creando = false;
        }

        public event SchemaValuesChangedHandler ValueChanged;

        protected virtual void OnValueChanged(SchemaValueChangedEventArgs e)
        {
             if( Creando) { return; }
            // The event is raised from a task started with Task.Factory.StartNew. Subscribers may
            // therefore run off the UI thread and after this method has returned, and should not
            // touch UI elements directly.
            System.Threading.Tasks.Task.Factory.StartNew(()=> {                

                ValueChanged?.Invoke(this, e);

            });
        }

        #region SchemaItem
        public static readonly DependencyProperty SchemaItemProperty = DependencyProperty.Register("SchemaItem", typeof(EvvaRexSchemaItem), typeof(SchemaControlBase), new PropertyMetadata(null, new PropertyChangedCallback(OnShcemaItemChanged)));

        public EvvaRexSchemaItem SchemaItem
        {
            get { return (EvvaRexSchemaItem)GetValue(SchemaItemProperty); }
            set { SetValue(SchemaItemProperty, value); }
        }

        private static void OnShcemaItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SchemaControlBase me = d as SchemaControlBase;
            if (me != null && me.SchemaItem != null)
            {
                me.Title = me.SchemaItem.Encabezado;
                // Assigning Value here fires the Value callback, which writes the same string back
                // into SchemaItem and raises ValueChanged once loading has finished.
                me.Value = me.SchemaItem.Value;
            }
        }
        #endregion

        #region Title
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(SchemaControlBase), new PropertyMetadata(""));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        #endregion

        #region Value
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(string), typeof(SchemaControlBase), new PropertyMetadata(null, new PropertyChangedCallback(OnValueChanged)));

        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }


        public static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SchemaControlBase me = d as SchemaControlBase;
            if (me != null && me.SchemaItem != null)
            {
                // Mirrors the new string into the schema item so SchemaItem.Value and Value stay
                // equal. Value changes made while SchemaItem is null are not copied anywhere.
                me.SchemaItem.Value = me.Value;
                me.OnValueChanged(new SchemaValueChangedEventArgs(me.SchemaItem));
            }
        }

        #endregion

        #region IsEnabledHandler
        public static readonly DependencyProperty IsEnabledHandlerProperty = DependencyProperty.Register("IsEnabledHandler", typeof(bool), typeof(SchemaControlBase), new PropertyMetadata(true, new PropertyChangedCallback(OnIsEnabledHandlerChanged)));

        public bool IsEnabledHandler
        {
            get { return (bool)GetValue(IsEnabledHandlerProperty); }
            set { SetValue(IsEnabledHandlerProperty, value); }
        }

        private static void OnIsEnabledHandlerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SchemaControlBase me = d as SchemaControlBase;
            if (me != null)
            {
                me.IsEnabledHandling();
            }
        }
        #endregion

        #region Properties
        public virtual string GetValue()
        {
            // Reads from the schema item rather than the Value property. With no SchemaItem
            // assigned, this throws NullReferenceException.
            return SchemaItem.Value;
        }

        public virtual void SetValue()
        {
        }

        public virtual void LoadProperties()
        {
           
        }

        /// <summary>
        /// Serializes obj to JSON and stores it in Value, which triggers the Value callback,
        /// updating SchemaItem and raising ValueChanged. Reference loops are skipped, and the
        /// property names are handed to IgnorePropertiesContract as the contract resolver. On
        /// OutOfMemoryException, Value is left as it was.
        /// </summary>
        public void SerializeToValue(object obj, List<string> properties)
        {
            try
            {
                Value = Newtonsoft.Json.JsonConvert.SerializeObject(obj, new JsonSerializerSettings()
                {
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                    ContractResolver = new IgnorePropertiesContract(properties)
                });
            }
            catch (OutOfMemoryException)
            {
            }
        }

        #endregion

        #region CheckChangesAutomatically
        public static readonly DependencyProperty CheckChangesAutomaticallyProperty = DependencyProperty.Register("CheckChangesAutomatically", typeof(bool), typeof(SchemaControlBase), new PropertyMetadata(false));

        public bool CheckChangesAutomatically
        {
            get { return (bool)GetValue(CheckChangesAutomaticallyProperty); }
            set { SetValue(CheckChangesAutomaticallyProperty, value); }
        }
        #endregion

        public virtual void IsEnabledHandling()
        {
            // The gallery override in SchemaFileGallery refreshes commands and does not make this
            // assignment.
            IsEnabled = IsEnabledHandler; //copiar esta liena a los controles que se modifiquen
        }
    }
}
