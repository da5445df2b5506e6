using System;
using System.Runtime.InteropServices;

namespace RestoreSystem.Infra
{
    /// <summary>
    /// Restore file to folder
    /// </summary>
    public class RestoreLib
    {
        /// <summary>
        /// Restore file to folder
        /// </summary>
        /// <param name="sourceDir">zip file location</param>
        /// <param name="fileName">file name</param>
        /// <param name="encryptKey">unzip key</param>
        /// <param name="destDir">unzip destination folder</param>
        /// <param name="msgBuff">response buffer</param>
        /// <param name="pResult">response length</param>
        [DllImport("RestoreLib.dll")]
        public static extern void RestoreFile(String sourceDir, 
                                              String fileName, 
                                              byte[] encryptKey, 
                                              String destDir,
                                              byte [] msgBuff ,
                                              ref Int32 pResult);
    }
}
