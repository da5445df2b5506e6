using System;
using System.Runtime.InteropServices;

namespace RestoreSystem.Infra
{
    /// <summary>
    /// Static bindings to ClientSettingsReader.dll for the station-side settings file.
    /// LoadClientSettings must run first: the getters take no file name, so they can only read what
    /// the last load left inside the library, and they are meaningful only when its pResult came
    /// back above zero. Each getter writes into a caller-allocated byte array whose length is never
    /// passed, so the array must be large enough for the longest value. The result is raw bytes
    /// that the caller decodes, and String arguments are marshalled as ANSI by default.
    /// </summary>
    public class ClientSettingsReader
    {
        /// <summary>
        /// Load client settings.
        /// </summary>
        /// <param name="fileName">ClientSettings.ini</param>
        /// <param name="pResult">Number of [in, out] parameters. On success - Number of client settings.
        /// On failure - 0. </param>
        [DllImport("ClientSettingsReader.dll")]
        public static extern void LoadClientSettings(String fileName, ref Int32 pResult);

        /// <summary>
        /// Link to a ClientSettingsReader library function.
        /// </summary>
        /// <param name="stationNameBuffer">[out] - Station Name. </param>
        [DllImport("ClientSettingsReader.dll")]
        public static extern void GetStationName(byte[] stationNameBuffer);

        /// <summary>
        /// Link to a ClientSettingsReader library function.
        /// </summary>
        /// <param name="stationDescBuffer">[out] - Station Description. </param>
        [DllImport("ClientSettingsReader.dll")]
        public static extern void GetStationDesc(byte[] stationDescBuffer);

        /// <summary>
        /// Link to a ClientSettingsReader library function.
        /// </summary>
        /// <param name="clientNameBuffer">[out] - Client Name. </param>
        [DllImport("ClientSettingsReader.dll")]
        public static extern void GetClientName(byte[] clientNameBuffer);

        /// <summary>
        /// Link to a ClientSettingsReader library function.
        /// </summary>
        /// <param name="clientPassBuffer">[out] - Client Password. </param>
        [DllImport("ClientSettingsReader.dll")]
        public static extern void GetClientPassword(byte[] clientPassBuffer);

        /// <summary>
        /// Link to a ClientSettingsReader library function.
        /// </summary>
        /// <param name="encryptKey">[out] - Encryption Key. </param>
        [DllImport("ClientSettingsReader.dll")]
        public static extern void GetEncryptionKey(byte[] encryptKey);

        /// <summary>
        /// Link to a ClientSettingsReader library function.
        /// </summary>
        /// <param name="serverAddressBuffer">[out] - Server Address. </param>
        [DllImport("ClientSettingsReader.dll")]
        public static extern void GetServerAddress(byte[] serverAddressBuffer);
    }
}
