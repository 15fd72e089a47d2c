/*
 * Process-wide static state: signed-in user, settings, company info, app version, last document id
 * and code statistics. Only Stats and TemporalDir get values at type initialization; the others
 * start null.
 */
using System;
using System.IO;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Printing;
using System.ComponentModel.DataAnnotations;
using SystemUser = EvvaRex.Modelos.Shared.ApiCustCare.SystemUser;

namespace EvvaRex.Modelos.Shared
{
    public static class MySettings
    {
        public static CodeStatsGrouop Stats { get; set; } = new CodeStatsGrouop();
        static MySettings()
        {
            // Joins the application-data folder with EvvaRex/Temporal and takes the Uri's
            // LocalPath; no directory is created here.
            TemporalDir = new Uri(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EvvaRex", "Temporal")).LocalPath;
        }

        public static string TemporalDir { get; set; }

        public static SystemUser UserInfo { get; set; }

        public static SettingsModel Settings { get; set; }

        public static InfoEmpresa InfoEmpresa { get; set; }

        public static string AppVersion { get; set; }

        public static string LastDocumentId { get; set; }

    }
}
