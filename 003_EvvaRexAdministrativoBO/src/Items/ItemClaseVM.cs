/*
 * Keeps one Merlin_ConceptosFacturacion_Clases record with its feature set, validates it after
 * each of its property changes, and offers commands to add lines, remove lines and adjust exempt
 * or excluded tax. The constructor builds the commands, the context and the standard feature set,
 * and starts with the first feature. Setting Clase hands it to the feature set, subscribes to its
 * changes and runs the feature set's FeaturesControl if one is set. Each later change to Clase,
 * other than to Lineas, runs the validator and then re-queries all three commands.
 */
using EvvaRex.BussinessObjects.Items;
using EvvaRex.BussinessObjects.Options;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Transaccional;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace EvvaRex.Administrativo.BO.Items
{
  public class ItemClaseVM : BaseModelPrimario
  {
    /// <summary>
    /// One validator instance serves every property change of Clase, passing the feature set and
    /// context each time.
    /// </summary>
    private FeatureValidationBase<Merlin_ConceptosFacturacion_Clases> _validator = new FeatureValidationBase<Merlin_ConceptosFacturacion_Clases>();

    public ItemClaseVM()
    {
      Init(Cx.CloneOrDefault(null));
    }

    private void Init(DapperContext dapperContext)
    {
      // Commands are created before the PropertyChanged handler is attached, because the handler
      // calls RefreshCommands, which uses them.
      DelegateCommands();
      Context = dapperContext;
      ClaseFeatureSet = ItemFuncs.GetClaseStandardFeatureSet(Context);
      // Feature is null when the feature set has no features.
      Feature = ClaseFeatureSet.Features.FirstOrDefault();
      PropertyChanged += ItemClaseVM_PropertyChanged;
    }

    private async void ItemClaseVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // The handler sees every property of this view model, but only a change of Clase triggers
      // the steps below.
      if (e.PropertyName == "Clase")
      {
        ClaseFeatureSet.FeaturedElement = Clase;
        if (Clase is not null)
        {
          Clase.PropertyChanged += Clase_PropertyChanged;
          if (ClaseFeatureSet.FeaturesControl is not null)
            await ClaseFeatureSet.FeaturesControl(ClaseFeatureSet);
        }
        RefreshCommands();
      }
    }

    private async void Clase_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Changes to Lineas skip validation, so adding or removing lines does not revalidate the
      // class fields.
      if(e.PropertyName!="Lineas")
      {
        await _validator.Validate(Clase, ClaseFeatureSet, e.PropertyName, Context);
        RefreshCommands();
      }
    }

    private DapperContext Context { get; set; }

    private IFeatureSet<Merlin_ConceptosFacturacion_Clases> _ClaseFeatureSet;
    public IFeatureSet<Merlin_ConceptosFacturacion_Clases> ClaseFeatureSet
    {
      get { return _ClaseFeatureSet; }
      set { SetProperty(ref _ClaseFeatureSet, value); }
    }

    private Merlin_ConceptosFacturacion_Clases _Clase;
    public Merlin_ConceptosFacturacion_Clases Clase
    {
      get { return _Clase; }
      set { SetProperty(ref _Clase, value); }
    }

    private IFeature<Merlin_ConceptosFacturacion_Clases> _Feature;
    public IFeature<Merlin_ConceptosFacturacion_Clases> Feature
    {
      get { return _Feature; }
      set { SetProperty(ref _Feature, value);  }
    } 

    #region "Commands"

    private void DelegateCommands()
    {
      AgregarLineaCommand = new DelegateCommandBase(ExecuteAgregarLinea, CanExecuteAgregarLinea);
      EliminarLineaCommand = new DelegateCommandBase(ExecuteEliminarLinea, CanExecuteEliminarLinea);
      AjustarExcentoExcluidoCommand = new DelegateCommandBase(ExecuteAjustarExcentoExcluido, CanExecuteAjustarExcentoExcluido);
    }

    public DelegateCommandBase AgregarLineaCommand { get; set; }

    public Boolean CanExecuteAgregarLinea(object p)
    {
      return true;
    }

    public void ExecuteAgregarLinea(object p)
    {
      // Does nothing while no Clase is loaded; otherwise ItemFuncs builds the new line from Clase
      // and Context.
      if(Clase is not null)
        Clase.Lineas.Add(ItemFuncs.NuevaLinea(Clase, Context));
    }

    public DelegateCommandBase EliminarLineaCommand { get; set; }

    public Boolean CanExecuteEliminarLinea(object p)
    {
      return true;
    }

    public async void ExecuteEliminarLinea(object p)
    {
      Merlin_ConceptosFacturacion_Lineas linea = p as Merlin_ConceptosFacturacion_Lineas;
      if(linea is not null)
      {
        await ItemFuncs.EliminarLinea(linea, Context);
        // The line leaves the collection only if EliminarLinea left no inconsistencies in its
        // validation state; otherwise it stays listed.
        if (!linea.EstadoValidar.TieneInconsistencias)
          Clase.Lineas.Remove(linea);
      } // Fin si tiene asignada una línea
    }

    public DelegateCommandBase AjustarExcentoExcluidoCommand { get; set; }

    public Boolean CanExecuteAjustarExcentoExcluido(object p)
    {
      return Clase is not null;
    }

    public async void ExecuteAjustarExcentoExcluido(object p)
    {
      if (Clase is not null)
      {
        // Bussy and NotBussy bracket the awaited adjustment.
        AjustarExcentoExcluidoCommand.Bussy();
        await ItemFuncs.Impuestos.AjustarExcentoExcluidoAsync(Clase, Context);
        AjustarExcentoExcluidoCommand.NotBussy();
      }
    }

    /// <summary>
    /// Makes bound controls re-read each CanExecute, since AjustarExcentoExcluido depends on Clase
    /// being present.
    /// </summary>
    private void RefreshCommands()
    {
      AgregarLineaCommand.RaiseCanExecuteChanged();
      EliminarLineaCommand.RaiseCanExecuteChanged();
      AjustarExcentoExcluidoCommand.RaiseCanExecuteChanged();
    }

    #endregion

  } // Fin clase ItemClaseVM
}
