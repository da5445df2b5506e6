/*
 * Exposes a function exported by a native DLL as a static C# method through platform invoke.
 */
using System.Runtime.InteropServices;

using System.Security.Cryptography;
using System.Security;


namespace RestoreSystem.Infra
{
    public class RestoreLib
    {
        /// <summary>
        /// Nothing is returned directly; the result comes back through pResult, which is passed by
        /// reference so the native code can set it.
        /// </summary>
        [DllImport("RestoreLib.dll", EntryPoint = "RestoreFile")]
        public static extern void RestoreFile(string sourceDir, string fileName, byte[] encryptKey, string destDir, byte[] msgBuff, ref int pResult);
    }
}
