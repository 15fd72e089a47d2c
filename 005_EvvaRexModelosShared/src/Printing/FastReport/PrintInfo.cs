/*
 * Bundles one print job: its ReportInfoFR, print method, report object and title. The report is
 * held only as IDisposable, and only Title goes through SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Printing.FastReport
{
    public class PrintInfo : BaseModel
    {
        private string _Title;

        public ReportInfoFR Info { get; set; }
        public PrintMethod Method { get; set; }
        public IDisposable Report { get; set; }
        public string Title { get => _Title; set => SetProperty(ref _Title, value); }
    }
}
