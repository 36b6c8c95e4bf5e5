using System;
using System.IO;
using log4net;
using log4net.Config;
using log4net.Core;

namespace DorreFen
{
    public class DorreFen
    {
        private ILog _Log = null;
        /// <summary>
        /// Static and unsynchronized: concurrent first constructions can each run setup.
        /// </summary>
        private static bool loadConfig = false; //假設讀過了，那就不用讀config

        //讓Client端可以有一個函數可以叫建立DorreFen
        public static DorreFen getDorreFen(Type classType)
        {
            return new DorreFen(classType);
        }

        public DorreFen(Type classType)
        {
            //假設沒讀過config則讀取檔案
            if (!loadConfig)
            {
                setup();
            }
            // One logger per class type; log4net hands back the same named logger for repeated
            // types.
            _Log = LogManager.GetLogger(classType);
        }

        //只根據DorreFen.dll.config去設定，不同客戶端但用相同DorreFen了，還是會依據DorreFen.dll.config做設定
        private static void setup()
        {
            FileInfo LogFile = new FileInfo("DorreFen.dll.config");
            // The path is relative, so it resolves against the process's current directory, not
            // the DLL's folder. When the file is missing, nothing is configured and loadConfig
            // stays false, so every new instance retries.
            if (LogFile.Exists)
            {
                // The flag is set before Configure, so a throw from Configure still leaves it true
                // and no later instance retries.
                loadConfig = true;
                XmlConfigurator.Configure(LogFile);
            }
        }

        //供外面使用來初始設定
        public static void Init() 
        {
            // Runs unconditionally, reconfiguring log4net even when loadConfig is already true.
            setup();
        }

        #region Debug

        public void Debug(string username, string message)
        {
        }

        public void Debug(string username, string message, Exception ex)
        {
        }

        #endregion

        #region Info

        public void Info(string username, string message)
        {
        }

        public void Info(string username, string message, Exception ex)
        {
        }

        #endregion

        #region Warn

        public void Warn(string username, string message)
        {
        }

        public void Warn(string username, string message, Exception ex)
        {
        }

        #endregion

        #region Error

        public void Error(string username, string message)
        {
        }

        public void Error(string username, string message, Exception ex)
        {
        }

        #endregion

        #region Fatal

        public void Fatal(string username, string message)
        {
        }

        public void Fatal(string username, string message, Exception ex)
        {
        }

        #endregion
    }
}
