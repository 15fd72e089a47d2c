/*
 * WPF user control that passes its HolderGuid and Module dependency properties on to a DummiesVM
 * used as its DataContext. Each change callback copies the new value into the view model. The
 * DataContext must already be a DummiesVM when a value changes, or the callback does nothing.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.FileManager;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Recursos.Controles.Controls;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls;

public partial class Dummies : UserControl
{
    public static readonly DependencyProperty HolderGuidProperty =
        DependencyProperty.Register("HolderGuid", typeof(string), typeof(Dummies), new PropertyMetadata(null, OnHolderGuidChanged));
    public string HolderGuid
    {
        get => (string)GetValue(HolderGuidProperty);
        set => SetValue(HolderGuidProperty, value);
    }
    public static readonly DependencyProperty ModuleProperty =
        DependencyProperty.Register("Module", typeof(Modules), typeof(Dummies), new PropertyMetadata(default(Modules), OnModuleChanged));
    public Modules Module
    {
        get => (Modules)GetValue(ModuleProperty);
        set => SetValue(ModuleProperty, value);
    }
    /// <summary>
    /// This runs only when Module actually changes, so setting the default enum value on a new
    /// control never reaches the view model.
    /// </summary>
    private static void OnModuleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is Dummies c && c.DataContext is DummiesVM dum)
            dum.Modulo = c.Module;
    }
    private static void OnHolderGuidChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is Dummies c && c.DataContext is DummiesVM dum)
            dum.HolderGuid = c.HolderGuid;
    }
    public Dummies()
    {
        InitializeComponent();

    }
}
