using System;
using System.Configuration;
using System.IO;
using Serilog;

namespace CfgAssistant.CALDEVIK
{
    /// <summary>
    /// The assistant's log and its connection string, read from the program's config file.
    /// </summary>
    public static class LoadConfig
    {
        public static ILogger _log = new LoggerConfiguration()
            .MinimumLevel.Debug()
            .WriteTo.File(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CfgAssistant.CALDEVIK.log"))
            .CreateLogger();

        /// <summary>
        /// appSettings "ConnectionString", else the default database Galtedor32.
        /// </summary>
        public static string GetConnectionString()
        {
            return ConfigurationManager.AppSettings["ConnectionString"] ?? "Data Source = Galtedor32; POOLING = FALSE";
        }
    }
}
