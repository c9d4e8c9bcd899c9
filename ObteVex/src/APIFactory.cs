using System;
using static ObteVex.LogFile;

namespace ObteVex
{
    /// <summary>
    /// API核心（装载射频底层驱动）
    /// </summary>
    public class APIFactory
    {
        /// <summary>
        /// 工厂接口产品
        /// </summary>
        /// <param name="putInPara"></param>
        /// <returns></returns>
        public ConnBase GetRFInstance(PutInPara putInPara)
        {
            ConnBase rfLib = null;

            try
            {
                // The class name is "ObteVex.Conn" plus the port type name. Its constructor
                // must take the single para object.
                rfLib = (ConnBase)Activator.CreateInstance(Type.GetType("ObteVex.Conn" + putInPara.portType.ToString(), true), new object[] { putInPara.para });
            }
            catch (TypeLoadException ex)
            {
                // Only a missing type is caught, and it leaves null. Constructor failures still
                // propagate to the caller.
                Log.Fatal("无法创建类通讯连接实例“ObteVex.Conn" + putInPara.portType.ToString() + "“:" + ex.Message);
            }
            return rfLib;
        }
    }
}
