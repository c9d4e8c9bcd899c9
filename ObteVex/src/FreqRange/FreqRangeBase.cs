using System.Collections.Generic;

namespace ObteVex.FreqRange
{
    /// <summary>
    /// A region's channel plan: MaxFreqNum channels from MinFreq in steps of Dec (MHz), up to
    /// MaxFreq; StrA and StrB list the channel indexes of plans A and B.
    /// </summary>
    public abstract class FreqRangeBase
    {
        public int MaxFreqNum;
        public int MaxParaNum;
        public double MaxFreq;
        public double MinFreq;
        public double Dec;
        public int Anum;
        public int Bnum;
        public string StrA;
        public string StrB;

        /// <summary>
        /// The OEM addresses and values that program the given frequencies as the channel table.
        /// </summary>
        public abstract bool GetFreqRangeOemData(List<string> freq, out string[] oemaddr, out string[] oemdata);
    }
}
