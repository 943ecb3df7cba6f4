namespace Rung.Net
{
    /// <summary>
    /// Specifies the type of an DataSegment.
    /// </summary>
    public enum DataSegmentType
    {
        /// <summary>
        /// Generic data segment.
        /// </summary>
        Data = 0,

        /// <summary>
        /// The last data segment of data stream.
        /// </summary>
        NetEnd = 1,

        /// <summary>
        /// Response of a data stream.
        /// </summary>
        NetResposne = 2,

        /// <summary>
        /// Request for a data stream.
        /// </summary>
        NetRequest = 4
    }
}
