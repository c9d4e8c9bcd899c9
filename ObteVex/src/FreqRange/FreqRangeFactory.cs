using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Runtime.Remoting.Messaging;
using ObteVex.SubCmd;

namespace ObteVex.FreqRange
{
    public class FreqRangeFactory
    {
        
        /// <summary>
        /// Resolves the class named "ObteVex.FreqRange.FreqRange" plus the area number; an unknown
        /// area is logged and yields null, so callers must check the result.
        /// </summary>
        public FreqRangeBase GetRFInstance(string areaNo)
        {
            FreqRangeBase freqRange = null;
            try
            {
                freqRange =
                    (FreqRangeBase) Activator.CreateInstance(
                        Type.GetType("ObteVex.FreqRange.FreqRange" + areaNo, true));
            }
            catch (TypeLoadException e)
            {
                LogFile.Log.Fatal("无法创建类通讯连接实例“ObteVex.FreqRange.FreqRange" + areaNo + "“:" + e.Message);
            }

            return freqRange;
        }
    }
}
