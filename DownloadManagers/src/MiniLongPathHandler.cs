/*
 * Writes a byte array to a file through the \\?\ long-path form, creating missing parent
 * directories first. WriteBytes prefixes the path, takes its directory with GetDirName, builds
 * each directory level in CreateNewDir, then writes through WinApiFile; any exception becomes a
 * false result.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

class MiniLongPathHandler
{
  [DllImport("kernel32.dll", EntryPoint = "CreateDirectoryW", CharSet = CharSet.Unicode, ExactSpelling=true, SetLastError = true)]
  internal extern static Int32 CreateDirectoryW(string lpPathName, Int32 lpSecurityAttributes);

  #region Methods

  internal Boolean WriteBytes(String FilePath, Byte[] buffer)
  {
    try
    {
      String formattedName = GetLongPathFormatterName(FilePath);

      String dirName = GetDirName(formattedName);
      CreateNewDir(dirName);

      WinApiFile file = null;

      try
      {
        file = new WinApiFile(formattedName, WinApiFile.DesiredAccess.GENERIC_WRITE, WinApiFile.CreationDisposition.CREATE_ALWAYS);
      }
      catch
      {
        // Reached only if opening with CREATE_ALWAYS threw.
        file = new WinApiFile(formattedName, WinApiFile.DesiredAccess.GENERIC_WRITE, WinApiFile.CreationDisposition.CREATE_NEW);
      }

      try
      {
        file.Write(buffer, (uint)buffer.Length);
      }
      finally
      {
        file.Close();

        file.Dispose();
      }
    }
    catch
    {
      return false;
    }
    return true;
  }


  public void CreateNewDir(String DirName)
  {
    String formattedName = GetLongPathFormatterName(DirName);

    String tempDir = String.Empty;

    string[] dirNames = formattedName.Split('\\');

    int res = -1;

    // Starting at 1 skips the empty element before the leading backslash; for \\?\C:\a each pass
    // rebuilds one more level, reaching \\?, \\?\C: and then \\?\C:\a.
    for (int i = 1; i < dirNames.Length; ++i)
    {
      tempDir = tempDir + "\\" + dirNames[i];

      res = CreateDirectoryW(tempDir.TrimEnd('\\'), 0);
    }

    // Only the last call, for the full path, is checked; 183 is ERROR_ALREADY_EXISTS and counts as
    // success.
    if (res == 0)
    {
      int errorCode = Marshal.GetLastWin32Error();

      if (errorCode == 183)
        return;
      else
        throw new IOException("System error # " + errorCode);
    }
  }

  public String GetLongPathFormatterName(String fileName)
  {
    String longPathFormatedFile = String.Empty;

    // \\server\share becomes \\?\UNC\server\share and C:\x becomes \\?\C:\x.
    if (fileName.StartsWith(@"\\?\") == false)
    {
      if (fileName.StartsWith(@"\\"))
      {
        longPathFormatedFile = @"\\?\UNC\" + fileName.Substring(2);
      }
      else
      {
        longPathFormatedFile = @"\\?\" + fileName;
      }
    }
    else
    {
      longPathFormatedFile = fileName;
    }

    return longPathFormatedFile;
  }

  public String GetDirName(String formattedName)
  {
    char[] chars = formattedName.ToCharArray();

    int beginIndex = -1;

    // Finds the last backslash above index 0, so \\?\C:\d\f.txt gives \\?\C:\d; with none found,
    // Substring(0, -1) throws.
    for (int i = chars.Length - 1; i > 0; i--)
    {
      if (chars[i] == '\\')
      {
        beginIndex = i;
        break;
      }
    }
    return formattedName.Substring(0, beginIndex);
  }
  #endregion
}
