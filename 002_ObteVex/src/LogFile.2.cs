using log4net;
using log4net.Config;
using System.IO;

namespace ObteVex
{
    public class LogFile
    {
        /// <summary>
        /// One shared logger named "logDebug"; the static constructor loads its configuration
        /// before the first use.
        /// </summary>
        public static ILog Log = LogManager.GetLogger("logDebug");
        static LogFile()
        {
            // log4net.xml is found relative to the working directory, and changes to it are picked
            // up while running.
            XmlConfigurator.ConfigureAndWatch(new FileInfo("log4net.xml"));
        }
    }
}
