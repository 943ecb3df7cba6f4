using Rung.Net;
using System;
using Rung.Data.Serialization;

namespace Rung.Data
{
    /// <summary>
    /// A segment of data that will be send over network.
    /// </summary>
    [Serializable()]
    public class DataSegment
    {
        /// <summary>
        /// Segment ID of the buffer that was split in the sender (so one data segment will appear many times, but with different Index value).
        /// </summary>
        public Guid Id;

        /// <summary>
        /// Index of the data segment of a specific Id.
        /// </summary>
        public int Index;

        /// <summary>
        /// Used to signal end of segment stream or implement a function according ot message type.
        /// </summary>
        public DataSegmentType Type;

        /// <summary>
        /// Data segment contents.
        /// </summary>
        public byte[] Data;
    }
}
