/*
 * Holds one agent's settings as bindable properties: name, description, a start reference date
 * with an optional end date, a daily start time with an optional end time, a repeat interval in
 * minutes, flags, TamLote and a notification time in seconds. Every stored value goes through the
 * base class's SetProperty. ActiveTasks is a typed view over the Schedule string. Reading it
 * parses the JSON in Schedule once and caches the list, and assigning it writes the list back to
 * Schedule as JSON before caching it. Schedule is the only property that holds the task data as
 * text, and sqlite-net's Ignore attribute keeps ActiveTasks itself out of the table.
 */
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Agents;
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Agents : BaseModel
    {
        /// <summary>
        /// Cache for ActiveTasks. While it is null the getter rebuilds it from Schedule; once it
        /// holds a list, the getter does not read Schedule again.
        /// </summary>
        private List<AgentTaskInfo> _ActiveTasks;
        [SQLite.Ignore]
        public List<AgentTaskInfo> ActiveTasks
        {
            get
            {
                if (_ActiveTasks is null)
                {
                    // With no Schedule the getter returns an empty list, so callers can add tasks
                    // without a null check. Changes made to the returned list reach Schedule only
                    // when the list is assigned back through the setter.
                    if (Schedule is null)
                        _ActiveTasks = new List<AgentTaskInfo>();
                    else
                        _ActiveTasks = JsonConvert.DeserializeObject<List<AgentTaskInfo>>(Schedule);
                }

                return _ActiveTasks;
            }
            set
            {
                // Schedule is written first so that it already matches the new list when
                // SetProperty runs. Assigning null clears Schedule and the cache, so the next read
                // starts again from an empty list.
                if (value is null)
                    Schedule = null;
                else
                    Schedule = JsonConvert.SerializeObject(value);

                SetProperty(ref _ActiveTasks, value);
            }
        }

        private int _Id;
        public int Id
        {
            get => _Id;
            set => SetProperty(ref _Id, value);
        }

        private string _Name;
        public string Name
        {
            get => _Name;
            set => SetProperty(ref _Name, value);
        }

        private string _Description;
        public string Description
        {
            get => _Description;
            set => SetProperty(ref _Description, value);
        }

        private DateTime _StartReferenceDate;
        public DateTime StartReferenceDate
        {
            get => _StartReferenceDate;
            set => SetProperty(ref _StartReferenceDate, value);
        }

        private DateTime? _EndReferenceDate;
        public DateTime? EndReferenceDate
        {
            get => _EndReferenceDate;
            set => SetProperty(ref _EndReferenceDate, value);
        }

        private TimeSpan _DailyScheduleTime;
        public TimeSpan DailyScheduleTime
        {
            get => _DailyScheduleTime;
            set => SetProperty(ref _DailyScheduleTime, value);
        }

        private bool _AutoRepair;
        public bool AutoRepair
        {
            get => _AutoRepair;
            set => SetProperty(ref _AutoRepair, value);
        }

        private int _RepeatEveryMinutes;
        public int RepeatEveryMinutes
        {
            get => _RepeatEveryMinutes;
            set => SetProperty(ref _RepeatEveryMinutes, value);
        }

        private bool _Enabled;
        public bool Enabled
        {
            get => _Enabled;
            set => SetProperty(ref _Enabled, value);
        }

        private decimal _TamLote;
        public decimal TamLote
        {
            get => _TamLote;
            set => SetProperty(ref _TamLote, value);
        }

        private int _TiempoNotificacionSegundos;
        public int TiempoNotificacionSegundos
        {
            get => _TiempoNotificacionSegundos;
            set => SetProperty(ref _TiempoNotificacionSegundos, value);
        }

        private TimeSpan? _DailyScheduleEndTime;
        public TimeSpan? DailyScheduleEndTime
        {
            get => _DailyScheduleEndTime;
            set => SetProperty(ref _DailyScheduleEndTime, value);
        }

        private string _JsonExecutioninfo;
        public string JsonExecutioninfo
        {
            get => _JsonExecutioninfo;
            set => SetProperty(ref _JsonExecutioninfo, value);
        }

        private string _Schedule;
        public string Schedule
        {
            get => _Schedule;
            set => SetProperty(ref _Schedule, value);
        }
    }
}
