/*
 * Times the named steps of a run. StartSub raises the group's counter, opens a CodeStats entry
 * with that number and records the start time. EndSub writes the elapsed milliseconds from
 * MilliSecondsUntilNow into the open entry, appends it to Group and clears Actual, and TotalRun
 * then sums the recorded times. CodeStatsGrouopB and CodeStatsB mirror the plain classes on top of
 * BaseModel, with each setter going through SetProperty. The extension methods work only on the
 * plain classes.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.Generic;
using System.Linq;
using System;
namespace EvvaRex.Modelos.Shared.Extensions
{
    public class CodeStatsGrouopB : BaseModel
    {
        private int _Order;
        public int Order 
        {
            get => _Order;
            set => SetProperty(ref _Order, value);
        }

        private DateTime _SubStartTime;
        public DateTime SubStartTime 
        {
            get => _SubStartTime;
            set => SetProperty(ref _SubStartTime, value);
        }

        private CodeStatsB _Actual;
        /// <summary>
        /// Acual
        /// </summary>
        public CodeStatsB Actual 
        {
            get => _Actual;
            set => SetProperty(ref _Actual, value);
        }

        private List<CodeStatsB> _Group;
        public List<CodeStatsB> Group 
        {
            get => _Group;
            set => SetProperty(ref _Group, value);
        }
        /// <summary>
        /// No initializer or constructor sets _Group, so TotalRun throws until Group is assigned.
        /// </summary>
        public double TotalRun => Group.Sum(s => s.RunTime);
    }

    /// <summary>
    /// Statisticas de codigo
    /// </summary>
    public class CodeStatsB : BaseModel 
    {
        private int _Order;
        public int Order 
        {
            get => _Order;
            set => SetProperty(ref _Order, value);
        }

        private string _Name;
        public string Name 
        {
            get => _Name;
            set => SetProperty(ref _Name, value);
        }

        private double _RunTime;
        public double RunTime 
        {
            get => _RunTime;
            set => SetProperty(ref _RunTime, value);
        }

    }

    public class CodeStatsGrouop
    {
        /// <summary>
        /// Group starts empty here, so TotalRun on a new group returns 0 instead of throwing.
        /// </summary>
        public CodeStatsGrouop() 
        {
            Group = new List<CodeStats>();
        }
        public int Order { get; set; }
        public System.DateTime SubStartTime { get; set; }
        public CodeStats Actual { get; set; }
        public List<CodeStats> Group { get; set; }
        public double TotalRun => Group.Sum(s => s.RunTime);
    }

    /// <summary>
    /// Statisticas de codigo
    /// </summary>
    public class CodeStats
    {
        public int Order { get; set; }
        public string Name { get; set; }
        public double RunTime { get; set; }
    }
    /// <summary>
    /// Extensiones del manejo de estadisticas
    /// </summary>
    public static class CodeStatsExtensions
    {
        /// <summary>
        /// Inicia un grupo de estadisticas
        /// </summary>
        /// <returns></returns>
        public static CodeStatsGrouop GetCodeStats()
        {
            // Order starts at 0 and no step is open.
            return new CodeStatsGrouop 
            {
                Group = new List<CodeStats>(),
                Actual = null,
            };
        }

        /// <summary>
        /// Calling StartSub again before EndSub replaces Actual, and the earlier step is never
        /// added to Group.
        /// </summary>
        public static CodeStatsGrouop StartSub(this CodeStatsGrouop code, string name)
        {
            // The counter is raised before it is copied, so steps are numbered 1, 2, 3 in the
            // order they start.
            code.Order++;
            code.Actual = new CodeStats
            {
                Order = code.Order,
                Name = name,
            };
            code.SubStartTime = DateTime.Now;
            return code;
        }

        public static CodeStatsGrouop EndSub(this CodeStatsGrouop code)
        {
            // Without an open step EndSub does nothing, so two EndSub calls in a row record the
            // step only once.
            if (code.Actual == null)
                return code;
            code.Actual.RunTime = code.SubStartTime.MilliSecondsUntilNow();
            code.Group.Add(code.Actual);
            code.Actual = null;
            return code;
        }

    }//fin de clase

}
