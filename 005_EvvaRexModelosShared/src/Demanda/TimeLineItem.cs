/*
 * One timeline row that inherits start, end and GetDuration from DurationBase, and adds display
 * text, an amount, a color string and its TimeRecord segments.
 */
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.Demanda {
    public class TimeLineItem : DurationBase {
        /// <summary>
        /// This is the only constructor, so every row is created with a color value. The value is
        /// stored through the ResourceColor setter and may be null.
        /// </summary>
        public TimeLineItem(string resourceColor) { 
            ResourceColor = resourceColor;
        }
        
        string _Name;
        public string Name {
            get => _Name;
            set => SetProperty(ref _Name, value);
        }

        string _ToolTipInfo;
        public string ToolTipInfo {
            get => _ToolTipInfo;
            set => SetProperty(ref _ToolTipInfo, value);
        }

        string _Description;
        public string Description {
            get => _Description;
            set => SetProperty(ref _Description, value);
        }

        decimal _Amount;
        public decimal Amount {
            get => _Amount;
            set => SetProperty(ref _Amount, value);
        }

        string _ResourceColor;
        public string ResourceColor {
            get => _ResourceColor;
            set => SetProperty(ref _ResourceColor, value);
        }

        /// <summary>
        /// Not created by the constructor, so it stays null until a list is assigned.
        /// </summary>
        List<TimeRecord> _TimeSegments;
        /// <summary>
        /// Segments drawn on this row.
        /// </summary>
        public List<TimeRecord> TimeSegments {
            get => _TimeSegments;
            set => SetProperty(ref _TimeSegments, value);
        }
    }
}
