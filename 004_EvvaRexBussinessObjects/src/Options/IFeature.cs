/*
 * Declares the shape of one page of a feature set over an element type T. It holds the licence
 * elements it needs, its validation items and commands, its order and flags, the asset, assembly
 * and control that show it, and an async callback that gets the element and a feature when the
 * page is selected.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Options
{
    /// <summary>
    /// One feature (page) of a feature set: its checks, licence elements and the control that shows it.
    /// </summary>
    public interface IFeature<T> where T : BaseModel
    {
        DnaElements[] Dna { get; set; }
        List<ValidationItem<T>> ValidationSet { get; set; }
        string PageId { get; set; }
        Features FeatureId { get; set; }
        int Order { get; set; }
        string FeatureName { get; set; }
        List<DelegateCommandBase> Commands { get; set; }
        Func<T, IFeature<T>, Task> OnFeatureSelected { get; set; }
        string PageAsset { get; set; }
        string PageAssembly { get; set; }
        string PageControl { get; set; }
        DapperContext Context { get; set; }
        bool IsAllowed { get; set; }
        bool Visible { get; set; }
        int IdModo { get; set; }
        bool IsDefault { get; set; }
    }
}
