using System;
using System.Runtime.InteropServices;

namespace RestoreSystem.Infra
{
    public class ServerSettingReader
    {
        /// <summary>
        /// Link to a ServerSettingReader library function. Load server settings.
        /// </summary>
        /// <param name="fileName">Server Settings.ini</param>
        /// <param name="pResult">Number of [in, out] parameters. On success - Number of server settings.
        /// On failure - 0.</param>
        [DllImport("ServerSettingReader.dll")]
        public static extern void LoadSettings(String fileName, ref Int32 pResult);

        /// <summary>
        /// Link to a ServerSettingReader library function.
        /// </summary>
        /// <param name="serverBuffer">[out] - SMTP Server. </param>
        [DllImport("ServerSettingReader.dll")]
        public static extern void GetSMTPServer(byte[] serverBuffer);

        /// <summary>
        /// Link to a ServerSettingReader library function.
        /// </summary>
        /// <param name="storeOption">[in] - Store Option.</param>
        /// <param name="pDrive">[in, out] - Primary Store Drive.</param>
        [DllImport("ServerSettingReader.dll")]
        public static extern void GetPrimaryStoreDrive(Int32 storeOption,
                                                       byte[] pDrive);

        /// <summary>
        /// Link to a ServerSettingReader library function.
        /// </summary>
        /// <param name="storeOption">[in] - Store Option.</param>
        /// <param name="pDrive">[in, out] - Secondary Store Drive.</param>
        [DllImport("ServerSettingReader.dll")]
        public static extern void GetSecondaryStoreDrive(Int32 storeOption,
                                                         byte[] pDrive);

        /// <summary>
        /// Link to a ServerSettingReader library function.
        /// </summary>
        /// <param name="pOption">[in, out] - Default Store Option.</param>
        [DllImport("ServerSettingReader.dll")]
        public static extern void GetDefaultStoreOption(byte[] pOption);

        /// <summary>
        /// Link to a ServerSettingReader library function.
        /// </summary>
        /// <param name="pDealersNum">[in, out] - Number of Dealers. 0 - on failure.</param>
        [DllImport("ServerSettingReader.dll")]
        public static extern void GetNumOfDealers(ref Int32 pDealersNum);

        /// <summary>
        /// Link to a ServerSettingReader library function.
        /// </summary>
        /// <param name="dealerNum">[in] - Dealer Index.</param>
        /// <param name="nameBuffer">[in, out] - Dealer Name.</param>
        [DllImport("ServerSettingReader.dll")]
        public static extern void GetDealerName(Int32 dealerNum,
                                                byte[] nameBuffer);

        /// <summary>
        /// Link to a ServerSettingReader library function.
        /// </summary>
        /// <param name="dealerNum">[in] - Dealer Index.</param>
        /// <param name="passBuffer">[in, out] - Dealer Password.</param>
        [DllImport("ServerSettingReader.dll")]
        public static extern void GetDealerPassword(Int32 dealerNum,
                                                    byte[] passBuffer);

        /// <summary>
        /// Link to a ServerSettingReader library function.
        /// </summary>
        /// <param name="dealerNum">[in] - Dealer Index.</param>
        /// <param name="dirBuffer">[in, out] - Dealer Store Directory.</param>
        [DllImport("ServerSettingReader.dll")]
        public static extern void GetDealerStoreDir(Int32 dealerNum,
                                                    byte[] dirBuffer);

        /// <summary>
        /// Link to a ServerSettingReader library function.
        /// </summary>
        /// <param name="dealerNum">[in] - Dealer Index.</param>
        /// <param name="mailBuffer">[in, out] - Dealer E-Mail.</param>
        [DllImport("ServerSettingReader.dll")]
        public static extern void GetDealerEMail(Int32 dealerNum,
                                                    byte[] mailBuffer);

        /// <summary>
        /// Link to a ServerSettingReader library function.
        /// </summary>
        /// <param name="dealerNum">[in] - Dealer Index.</param>
        /// <param name="pID">[in, out] - Dealer Id.</param>
        [DllImport("ServerSettingReader.dll")]
        public static extern void GetDealerID(Int32 dealerNum,
                                              ref Int32 pID);
        /// <summary>
        /// Link to a ServerSettingReader library function.
        /// </summary>
        /// <param name="pClientsNum">[in, out] - Number of Clients. 0 - on failure.</param>
        [DllImport("ServerSettingReader.dll")]
        public static extern void GetNumOfClints(ref Int32 pClientsNum);

        /// <summary>
        /// Link to a ServerSettingReader library function.
        /// </summary>
        /// <param name="clientNum">[in] - Client Index.</param>
        /// <param name="nameBuffer">[in, out] - Client Name.</param>
        [DllImport("ServerSettingReader.dll")]
        public static extern void GetClientName(Int32 clientNum,
                                                byte[] nameBuffer);

        /// <summary>
        /// Link to a ServerSettingReader library function.
        /// </summary>
        /// <param name="clientNum">[in] - Client Index.</param>
        /// <param name="pDoneAccounting">[in, out] - Client Accounting Done.</param>
        [DllImport("ServerSettingReader.dll")]
        public static extern void GetClientDoneAccounting(Int32 clientNum,
                                                          byte[] pDoneAccounting);

        /// <summary>
        /// Link to a ServerSettingReader library function.
        /// </summary>
        /// <param name="clientNum">[in] - Client Index.</param>
        /// <param name="pStorageOption">[in, out] - Client Storage Option.</param>
        [DllImport("ServerSettingReader.dll")]
        public static extern void GetClientStorageOption(Int32 clientNum,
                                                         byte[] pStorageOption);

        /// <summary>
        /// Link to a ServerSettingReader library function.
        /// </summary>
        /// <param name="clientNum">[in] - Client Index.</param>
        /// <param name="pID">[in, out] - Client Dealer Id.</param>
        [DllImport("ServerSettingReader.dll")]
        public static extern void GetClientDealerID(Int32 clientNum,
                                              ref Int32 pID);

        /// <summary>
        /// Link to a ServerSettingReader library function.
        /// </summary>
        /// <param name="clientNum">[in] - Client Index.</param>
        /// <param name="pStoreSize">[in, out] - Client Current Storage Size.</param>
        [DllImport("ServerSettingReader.dll")]
        public static extern void GetClientStorageSize(Int32 clientNum,
                                                       ref Int64 pStoreSize);

        /// <summary>
        /// Link to a ServerSettingReader library function.
        /// </summary>
        /// <param name="clientNum">[in] - Client Index.</param>
        /// <param name="pMaxStoreSize">[in, out] - Client Max. Storage Size.</param>
        [DllImport("ServerSettingReader.dll")]
        public static extern void GetClientMaxStorageSize(Int32 clientNum,
                                                          ref float pMaxStoreSize);

        /// <summary>
        /// Link to a ServerSettingReader library function.
        /// </summary>
        /// <param name="clientNum">[in] - Client Index.</param>
        /// <param name="pStationNum">[in, out] - Client Number Of Stations.</param>
        [DllImport("ServerSettingReader.dll")]
        public static extern void GetClientNumOfStations(Int32 clientNum, 
                                                         ref Int32 pStationNum);

        /// <summary>
        /// Link to a ServerSettingReader library function.
        /// </summary>
        /// <param name="clientNum">[in] - Client Index.</param>
        /// <param name="stationNum">[in] - Station Index.</param>
        /// <param name="nameBuffer">[in, out] - Station Name.</param>
        [DllImport("ServerSettingReader.dll")]
        public static extern void GetStationName(Int32 clientNum,
                                                Int32 stationNum,
                                                byte[] nameBuffer);

        /// <summary>
        /// Link to a ServerSettingReader library function.
        /// </summary>
        /// <param name="clientNum">[in] - Client Index.</param>
        /// <param name="stationNum">[in] - Station Index.</param>
        /// <param name="descBuffer">[in, out] - Station Description.</param>
        [DllImport("ServerSettingReader.dll")]
        public static extern void GetStationDesc(Int32 clientNum,
                                                Int32 stationNum,
                                                byte[] descBuffer);

        /// <summary>
        /// Link to a ServerSettingReader library function.
        /// </summary>
        /// <param name="clientNum">[in] - Client Index.</param>
        /// <param name="stationNum">[in] - Station Index.</param>
        /// <param name="pLastBackup">[out] - Station Last Backup End.</param>
        [DllImport("ServerSettingReader.dll")]
        public static extern void GetStationLastBackupEnd(Int32 clientNum,
                                                        Int32 stationNum,
                                                        out DateTime pLastBackup);
    }
}
