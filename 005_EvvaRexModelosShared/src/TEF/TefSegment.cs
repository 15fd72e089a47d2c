using EvvaRex.Modelos.Shared.Enums;
using System.Linq;

namespace EvvaRex.Modelos.Shared.TEF
{
    /// <summary>
    /// One field of a TEF message: its type, fixed length, value as hex text and how a shorter
    /// value is filled. A data field also keeps the hex tag (HexDataDataType) that announces it in
    /// the terminal's answers.
    /// </summary>
    public class TefSegment
    {
        public TefSegment(TefSegmentType segmentType, int length, string hexData, FillMode fillMode, char fillChar)
        {
            SegmentType = segmentType;
            Length = length;
            HexData = hexData;
            FillMode = fillMode;
            FillChar = fillChar;
        }

        /// <summary>
        /// The tag is the hex of the registered segment of type dataType, without spaces (e.g.
        /// "34 30 00 0C" gives "3430000C"), so that tag must be registered first.
        /// </summary>
        public TefSegment(TefSegmentType segmentType, int length, string hexData, TefSegmentType dataType, FillMode fillMode, char fillChar)
            : this(segmentType, length, hexData, fillMode, fillChar)
        {
            HexDataDataType = Segments.MySegments.First(x => x.SegmentType == dataType).HexData.Replace(" ", "");
        }

        public TefSegmentType SegmentType { get; set; }
        public int Length { get; set; }
        public string HexData { get; set; }
        public FillMode FillMode { get; set; }
        public char FillChar { get; set; }
        public string HexDataDataType { get; set; }
        public int Order { get; set; }
    }
}
