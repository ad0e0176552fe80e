/*
 * Sets up log4net once with a size-rolled file appender and a trace appender, then sends info,
 * warning, error and exception entries through one shared ILog named after the application
 * product. Both the constructor and the singleton accessor run the configuration routine. That
 * routine returns early once the repository reports it is configured, so later calls add no
 * appenders.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using log4net;
using log4net.Appender;
using log4net.Layout;

namespace syraVo.Windows.GUI.Logging
{
    public class Logger
    {
        private static Logger _Logger = null;
        //Isolate the synchronization object from code using the class
        private static object _classLock = typeof(Logger);
        private static readonly ILog log = LogManager.GetLogger(syraVo.Common.Functions.Manager.GetApplicationProductName());
        private static readonly string DefaultFileName = "LOG.txt";

        Logger()
        {
            ConfigureLogging();
        }

        public static Logger getInstance()
        {
            lock (Logger._classLock)
            {
                // Checked inside the lock so that threads racing on first use create only one
                // instance.
                if (Logger._Logger == null)
                {
                    Logger._Logger = new Logger();
                    ConfigureLogging();
                }
            }

            return Logger._Logger;
        }

        public static void ConfigureLogging()
        {
            // BasicConfigurator.Configure marks the repository configured, so the second call made
            // during getInstance skips this block.
            if (!log.Logger.Repository.Configured)
            {
                RollingFileAppender theRollingAppender = new RollingFileAppender();
                theRollingAppender.Layout = new PatternLayout("%date [%thread] %-5level - %message%exception%newline");
                // The file rolls over at 100KB and keeps five backups, giving at most six files of
                // about 100KB each.
                theRollingAppender.MaximumFileSize = "100KB";
                theRollingAppender.MaxSizeRollBackups = 5;
                theRollingAppender.RollingStyle = RollingFileAppender.RollingMode.Size;
                theRollingAppender.AppendToFile = true;
                // This is a relative name, so it resolves against the process's current working
                // directory.
                theRollingAppender.File = DefaultFileName;
                theRollingAppender.Name = "XXXRFA";
                // Must run after the properties above are set so the appender opens the file with
                // them.
                theRollingAppender.ActivateOptions();
                log4net.Config.BasicConfigurator.Configure(theRollingAppender);

                TraceAppender theTraceAppender = new TraceAppender();
                theTraceAppender.Layout = new PatternLayout("%date [%thread] [%x] %-5level - %message%exception%newline");
                log4net.Config.BasicConfigurator.Configure(theTraceAppender);
            }
        }

        public static void ShowException(Exception ex)
        {
            // The failing method goes to the clipboard, followed by the full exception text.
            Clipboard.SetText(ex.TargetSite.ToString() + Environment.NewLine + Environment.NewLine + ex.ToString());
            Telerik.WinControls.RadMessageBox.Show(ex.ToString(), ex.TargetSite.ToString(), MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
            LogException(ex);
        }

        /// <summary>
        /// Writes at Info level, exactly like LogInfo.
        /// </summary>
        public static void DebugInfo(String TheMessage)
        {
            log.Info(TheMessage);
        }

        public static void LogInfo(String TheMessage)
        {
            log.Info(TheMessage);
        }

        public static void LogWarning(String TheMessage)
        {
            log.Warn(TheMessage);
        }

        public static void LogError(String TheMessage)
        {
            log.Error(TheMessage);
        }

        public static void LogException(Exception TheException)
        {
            log.Error("Exception occured:\r\n", TheException);
        }
    }
}
