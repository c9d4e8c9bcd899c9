namespace ObteVex
{
    /// <summary>
    /// Antenna a tag was read on; port 0 of the module is antenna 4.
    /// </summary>
    public enum ChannelIndex
    {
        Antenna1 = 1,
        Antenna2 = 2,
        Antenna3 = 3,
        Antenna4 = 4,
    }
}
