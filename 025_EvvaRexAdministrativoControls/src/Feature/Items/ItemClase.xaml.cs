/*
 * A user control that exposes a bindable Clase property and copies each new value into the Clase
 * of its ItemClaseVM view model.
 */
using EvvaRex.Administrativo.BO.Items;
using EvvaRex.Modelos.Transaccional;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls.Feature.Items
{
  /// <summary>
  /// Lógica de interacción para ItemClase.xaml
  /// </summary>
  public partial class ItemClase : UserControl
  {
    public ItemClase() => InitializeComponent();

    /// <summary>
    /// The default is null, and OnClaseChanged is registered so that every change made through a
    /// binding or the setter reaches the view model.
    /// </summary>
    public static readonly DependencyProperty ClaseProperty =
        DependencyProperty.Register(
            nameof(Clase),
            typeof(Merlin_ConceptosFacturacion_Clases),
            typeof(ItemClase),
            new PropertyMetadata(null, OnClaseChanged)
        );

    public Merlin_ConceptosFacturacion_Clases Clase
    {
      get { return (Merlin_ConceptosFacturacion_Clases)GetValue(ClaseProperty); }
      set { SetValue(ClaseProperty, value); }
    }

    private static void OnClaseChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      // When the DataContext is not an ItemClaseVM, for example while it is still unset, this
      // handler skips the new value.
      if (d is ItemClase control && control.DataContext is ItemClaseVM vm)
      {
        vm.Clase = control.Clase;
      }
    }
  }
}
