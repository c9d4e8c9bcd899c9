/*
 * Provides one process-wide logger backed by log4net. On first use it writes a default XML config
 * if none exists, configures log4net from that file with watching on, and takes the "File.Logging"
 * logger. Each level method writes only when its level is enabled, then raises OnLogChanged with
 * the plain message, so subscribers see exactly what passed the level check. After Shutdowm, Reset
 * must run again before any level method, because those methods read the cleared logger field.
 */
using System;
using System.IO;
using log4net;
using log4net.Config;
using System.Runtime.CompilerServices;


namespace ObteVex
{
    /// <summary>
    /// 创建日志文件
    /// </summary>
    public class LogFile
    {
        //日志事件处理句柄
        public event LogChangeDelegate OnLogChanged;

        /// <summary>
        /// Created when the type is initialised. The private constructor keeps this the only
        /// instance, and its Reset call means the logger is ready before any level method runs.
        /// </summary>
        public static readonly LogFile Log = new LogFile();

        private LogFile()
        {
            Reset();
        }

        private ILog log;

        /// <summary>
        /// 创建日志配置文件
        /// </summary>
        private void CreateLogConfig(FileInfo fi)
        {
            // This is only called when the file does not exist, so AppendText creates it and the
            // text written here is the whole file.
            StreamWriter sw = fi.AppendText();
            sw.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
            sw.WriteLine("<configuration>");
            sw.WriteLine("  <log4net>");
            sw.WriteLine("    <!--日志记录器logger，可以有多个！所有logger的基，root的设置在所有logger中都起作用。-->");
            sw.WriteLine("    <root>");
            sw.WriteLine("      <level value=\"Fatal\" />");
            sw.WriteLine("      <appender-ref ref=\"EventLogAppender\" />");
            sw.WriteLine("    </root>");
            // The INFO level here decides which methods pass their enabled check under this
            // generated config. Info, Warn, Error and Fatal pass; Debug does not, so debug
            // messages are neither written nor raised as events.
            sw.WriteLine("    <logger name=\"File.Logging\">");
            sw.WriteLine("      <level value=\"INFO\" />");
            sw.WriteLine("      <appender-ref ref=\"LogFileAppender\" />");
            sw.WriteLine("    </logger>");
            sw.WriteLine("    <!--一个appender可以由多个logger共用，当然一个logger可以指定多个appender。-->");
            sw.WriteLine("    <appender name=\"LogFileAppender\" type=\"log4net.Appender.FileAppender\">");
            sw.WriteLine("      <param name=\"File\" value=\"Debug.log\" />");
            sw.WriteLine("      <param name=\"AppendToFile\" value=\"true\" />");
            sw.WriteLine("      <layout type=\"log4net.Layout.PatternLayout\">");
            sw.WriteLine("        <param name=\"ConversionPattern\" value=\"%d [%t] %-5p %c [%x] %X{auth} - %m%n\" />");
            sw.WriteLine("      </layout>");
            sw.WriteLine("      <filter type=\"log4net.Filter.LevelRangeFilter\">");
            sw.WriteLine("        <param name=\"LevelMin\" value=\"ALL\" />");
            sw.WriteLine("        <param name=\"LevelMax\" value=\"FATAL\" />");
            sw.WriteLine("      </filter>");
            sw.WriteLine("    </appender>");
            sw.WriteLine("    <!--定义输出到windows事件中-->");
            sw.WriteLine("    <appender name=\"EventLogAppender\" type=\"log4net.Appender.EventLogAppender\">");
            sw.WriteLine("      <layout type=\"log4net.Layout.PatternLayout\">");
            sw.WriteLine("        <conversionPattern value=\"%date [%thread] %-5level %logger [%property{NDC}] - %message%newline\" />");
            sw.WriteLine("      </layout>");
            sw.WriteLine("    </appender>");
            sw.WriteLine("  </log4net>");
            sw.WriteLine("</configuration>");
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// 记录调试信息
        /// </summary>
        public void Debug(string msg)
        {
            if (log.IsDebugEnabled)
            {
                log.Debug(msg);
                // The event args carry only the text, not the level, so a handler cannot tell a
                // debug message from an error.
                if (OnLogChanged != null)
                {
                    OnLogChanged(this, new LogChangeEventArgs(msg));
                }
            }
        }

        /// <summary>
        /// 记录错误信息
        /// </summary>
        public void Error(string msg)
        {
            if (log.IsErrorEnabled)
            {
                log.Error(msg);
                if (OnLogChanged != null)
                {
                    OnLogChanged(this, new LogChangeEventArgs(msg));
                }
            }
        }

        /// <summary>
        /// 记录系统崩溃信息
        /// </summary>
        public void Fatal(string msg)
        {
            if (log.IsFatalEnabled)
            {
                log.Fatal(msg);
                if (OnLogChanged != null)
                {
                    OnLogChanged(this, new LogChangeEventArgs(msg));
                }
            }
        }

        /// <summary>
        /// 记录一般信息
        /// </summary>
        public void Info(string msg)
        {

            if (log.IsInfoEnabled)
            {
                log.Info(msg);
                if (OnLogChanged != null)
                {
                    OnLogChanged(this, new LogChangeEventArgs(msg));
                }
            }
        }

        /// <summary>
        /// 重置log控制器
        /// </summary>
        public void Reset()
        {
            // The name is relative, so the config is looked for in the process's current
            // directory.
            FileInfo fi = new FileInfo("BelroroLog4net.config");
            if (!fi.Exists)
            {
                CreateLogConfig(fi);
            }
            // ConfigureAndWatch reloads the configuration whenever the file changes, so level
            // edits take effect without a restart.
            log4net.Config.XmlConfigurator.ConfigureAndWatch(fi);
            log = log4net.LogManager.GetLogger("File.Logging");
        }

        /// <summary>
        /// 结束log控制器
        /// </summary>
        public void Shutdowm()
        {
            log4net.LogManager.Shutdown();
            log = null;
        }

        /// <summary>
        /// 警告信息
        /// </summary>
        public void Warn(string msg)
        {
            if (log.IsWarnEnabled)
            {
                log.Warn(msg);
                if (OnLogChanged != null)
                {
                    OnLogChanged(this, new LogChangeEventArgs(msg));
                }
            }
        }
    }

    /// <summary>
    /// Carries one log message to OnLogChanged handlers. Every handler of one raise receives the
    /// same instance, so the setter lets a handler change the text that later handlers see.
    /// </summary>
    public class LogChangeEventArgs : EventArgs
    {
        private string logStr;
        public LogChangeEventArgs(string logStr)
        {
            this.logStr = logStr;
        }
        public string LogStr
        {
            get
            {
                return logStr;
            }
            set
            {
                logStr = value;
            }
        }
    }
}
