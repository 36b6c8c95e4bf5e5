/*
 * Wraps a log4net logger so each entry carries a level, a message, an optional exception and a
 * username property. The first instance created, or Init, configures log4net from
 * DorreFen.dll.config, and a static flag skips that step once a file was found. Every public level
 * method goes through the private Log method, which builds the event with DorreFen as the boundary
 * type so location details name the caller.
 */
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
            // Named by the caller's type, so logger entries in the config file pick levels and
            // appenders by that type's full name.
            _Log = LogManager.GetLogger(classType);
        }

        //只根據DorreFen.dll.config去設定，不同客戶端但用相同DorreFen了，還是會依據DorreFen.dll.config做設定
        private static void setup()
        {
            FileInfo LogFile = new FileInfo("DorreFen.dll.config");
            // Looked for in the process's current directory, then in the program's folder, where
            // the build copies it. When it is in neither, nothing is configured and loadConfig
            // stays false, so every new instance retries.
            if (!LogFile.Exists)
            {
                LogFile = new FileInfo(Path.Combine(AppContext.BaseDirectory, "DorreFen.dll.config"));
            }
            if (LogFile.Exists)
            {
                // Set before Configure, so if configuring throws, the flag stays true and later
                // instances don't try again.
                loadConfig = true;
                XmlConfigurator.Configure(LogFile);
            }
        }

        //供外面使用來初始設定
        public static void Init() 
        {
            // Calls setup without checking the flag, so it reloads the file even after an instance
            // has already configured log4net.
            setup();
        }

        //以DorreFen為邊界建立事件，讓位置資訊指向呼叫端，並帶入username
        private void Log(Level level, string username, string message, Exception ex)
        {
            // With DorreFen as the boundary type, log4net skips this class's frames when finding
            // the caller, so file and line point at the code that called Debug, Info and the other
            // level methods.
            LoggingEvent loggingEvent = new LoggingEvent(typeof(DorreFen), _Log.Logger.Repository, _Log.Logger.Name, level, message, ex);
            // Layouts can print it with %property{username}.
            loggingEvent.Properties["username"] = username;
            _Log.Logger.Log(loggingEvent);
        }

        #region Debug

        public void Debug(string username, string message)
        {
            Log(Level.Debug, username, message, null);
        }

        public void Debug(string username, string message, Exception ex)
        {
            Log(Level.Debug, username, message, ex);
        }

        #endregion

        #region Info

        public void Info(string username, string message)
        {
            Log(Level.Info, username, message, null);
        }

        public void Info(string username, string message, Exception ex)
        {
            Log(Level.Info, username, message, ex);
        }

        #endregion

        #region Warn

        public void Warn(string username, string message)
        {
            Log(Level.Warn, username, message, null);
        }

        public void Warn(string username, string message, Exception ex)
        {
            Log(Level.Warn, username, message, ex);
        }

        #endregion

        #region Error

        public void Error(string username, string message)
        {
            Log(Level.Error, username, message, null);
        }

        public void Error(string username, string message, Exception ex)
        {
            Log(Level.Error, username, message, ex);
        }

        #endregion

        #region Fatal

        public void Fatal(string username, string message)
        {
            Log(Level.Fatal, username, message, null);
        }

        /// <summary>
        /// As with every level, the overload without an exception passes null, so no exception text
        /// is rendered.
        /// </summary>
        public void Fatal(string username, string message, Exception ex)
        {
            Log(Level.Fatal, username, message, ex);
        }

        #endregion
    }
}
