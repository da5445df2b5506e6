using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;

/// <summary>
/// Writes folders and files through Win32 calls on "\\?\"-prefixed paths, so paths beyond the usual
/// length limit work.
/// </summary>
internal class MiniLongPathHandler
{
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern int CreateDirectoryW(string lpPathName, int lpSecurityAttributes);

    /// <summary>
    /// Any failure, including a bad path or a failed folder or file step, returns false; no
    /// exception reaches the caller.
    /// </summary>
    internal bool WriteBytes(string FilePath, byte[] buffer)
    {
        // تشكيل اسم المسار الطويل
        try
        {
            string FileName = GetLongPathFormatterName(FilePath);
            string DirName = GetDirName(FileName);
            // خطوة أولى هي إنشاء المسار الجديد
            CreateNewDir(DirName);
            // يتم محاولة استدعاء واجهة البرمجة الملف وفتحه
            // في حال عدم وجود ملف يتم إنشاؤه
            WinApiFile LongFile;
            // CREATE_ALWAYS truncates an existing file; if it throws, a second attempt creates the
            // file with CREATE_NEW.
            try
            {
                LongFile = new WinApiFile(FileName,
                        WinApiFile.DesiredAccess.GENERIC_WRITE,
                        WinApiFile.CreationDisposition.CREATE_ALWAYS);
            }
            catch
            {
                LongFile = new WinApiFile(FileName,
                        WinApiFile.DesiredAccess.GENERIC_WRITE,
                        WinApiFile.CreationDisposition.CREATE_NEW);
            }
            // اكتب البيانات
            try
            {
                LongFile.Write(buffer, (uint)buffer.Length);
            }
            finally
            {
                // أغلق الملف
                LongFile.Close();
                LongFile.Dispose();
            }
        }
        catch
        {
            return false;
        }

        return true;
    }

    public void CreateNewDir(string DirName)
    {
        // تشكيل المسار الطويل
        string FormattedName = GetLongPathFormatterName(DirName);
        char[] Del = new char[] { '\\' };
        // Splitting "\\?\C:\a\b" gives "", "", "?", "C:", "a", "b"; skipping index 0, the loop
        // tries "\", "\\?", "\\?\C:", "\\?\C:\a", then "\\?\C:\a\b", one level per call.
        string[] NamesPart = FormattedName.Split(Del);
        // تخزين المسار من البداية
        string RootPath = string.Empty;
        int iResult = -1;
        // خلق كل مسار لوحده –لأن واجهة البرمجة لا تقوم بتكرير المسارات-
        for (int i = 1; i < NamesPart.Length; i++)
        {
            RootPath = RootPath + @"\" + NamesPart[i];
            // Prefix-only levels and existing folders fail without stopping the loop; trimming
            // turns "\" into an empty name.
            iResult = CreateDirectoryW(RootPath.TrimEnd(Del), 0);
        }
        // Only the last level's result is checked, and error 183 from it counts as success.
        if (iResult == 0)
        {
            int LastError = Marshal.GetLastWin32Error();
            if (LastError == 183)
                return;
            throw new IOException("System error # " + LastError);
        }
    }

    /// <summary>
    /// An already prefixed name comes back unchanged, so CreateNewDir reformatting DirName leaves
    /// it as is; "\\srv\share\f" becomes "\\?\UNC\srv\share\f".
    /// </summary>
    public string GetLongPathFormatterName(string fileName)
    {
        string FormattedName = string.Empty;
        //تحقق من غياب اسم الملف 
        //قبل تشكيل الاسم ويرجع الاسم نفسه
        if (!fileName.StartsWith(@"\\?\"))
        {
            //التعامل الخاص مع مسار الشبكة
            if (fileName.StartsWith(@"\\"))
                FormattedName = @"\\?\UNC\" + fileName.Substring(2);
            else
                FormattedName = @"\\?\" + fileName;
        }
        else
            FormattedName = fileName;
        return FormattedName;
    }

    public string GetDirName(string formattedName)
    {
        //إيجاد اسم المجلد الذي يحوي الملف
        char[] LongName = formattedName.ToCharArray();
        //تخزين موقع رمز عزل المجلد في هذا المتحول
        int Location = -1;
        // Index 0 is never tested; a prefixed name has a backslash at index 3, otherwise Location
        // stays -1 and Substring throws.
        for (int i = LongName.Length - 1; i > 0; i--)
        {
            if (LongName[i] == '\\')
            {
                Location = i;
                break;
            }
        }
        //أعد سلسلة الحروف بدءاً من أول حرف
        //وحتى موقع الحرف المرصود في المتحول
        //وهو مسار المجلد الحاوي للملف
        return formattedName.Substring(0, Location);
    }
}
