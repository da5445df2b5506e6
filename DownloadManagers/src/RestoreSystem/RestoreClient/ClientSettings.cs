/*
 * Holds one process-wide set of restore-client settings (client name, password, station name,
 * server address, encryption password and key), filled either from a configuration file or from
 * values passed in. LoadClientSettings picks the file, preferring DKConfig.dat beside the running
 * assembly, and routes by file size. Two known lengths are read through ClientSettingsReader into
 * fixed-size buffers. Any other file is decrypted by Decryption and parsed line by line in
 * LoadFromNewConfigType. The shared static instance is built under a lock and set back to null on
 * any failure, so a later call can try again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using RestoreSystem.Infra;
using System.Diagnostics;

namespace RestoreSystem.RestoreClient
{
  public class ClientSettings
  {
    //Singleton
    private static ClientSettings clientSettings;

    private ClientSettings() { }

    #region Members
    private string clientName;
    public string ClientName
    {
      get { return clientName; }
    }

    private string clientPassword;
    public string ClientPassword
    {
      get { return clientPassword; }
    }


    private string clientStationName;

    public string ClientStationName
    {
      get { return clientStationName; }
    }

    private string encriptionPassword;
    public string EncriptionPassword
    {
      get { return encriptionPassword; }
    }


    /// <summary>
    /// Starts as a 32-byte array that the fixed-size path fills in place. The line-based path
    /// replaces it with an array whose length is however many key tokens parsed.
    /// </summary>
    private byte[] encriptionKey = new byte[32];
    /// <summary>
    /// Returns the stored array itself, so callers that write into it change the shared settings.
    /// </summary>
    public byte[] EncriptionKey
    {
      get { return encriptionKey; }
    }
    

    private string serverAddress;
    public string ServerAddress
    {
      get { return serverAddress; }
    }
    #endregion

    /// <summary>
    /// Null until a load succeeds, and null again after Reset or a failed load.
    /// </summary>
    public static ClientSettings Settings
    {
      get { return clientSettings; }
    }

    #region MannualSetting
    public static void Reset() 
    {
        clientSettings = null;
    }
    #endregion

    static object threadSafe = new object();
    /// <summary>
    /// The first successful call wins. Later calls return the existing instance and ignore both
    /// arguments until Reset clears it.
    /// </summary>
    public static ClientSettings LoadClientSettings(string configFilePath,string encriptionPassword) 
    {
      lock (threadSafe)
      {
        if (clientSettings != null)
        {
            return clientSettings;
        }
        // The instance is created before parsing because both loaders write straight into its
        // fields. Every failure path sets it back to null.
        clientSettings = new ClientSettings();

        string ExefileLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        string fileLocation = configFilePath;
        // A DKConfig.dat in the assembly's directory takes precedence over configFilePath whenever
        // it exists.
        if(File.Exists(ExefileLocation + @"\DKConfig.dat"))
           fileLocation = ExefileLocation + @"\DKConfig.dat";

        try
        {
            //BytesConfiguation optional lenghts
            FileInfo fi = new FileInfo(fileLocation);
            // Only these two exact byte lengths use the fixed-buffer reader. Every other size,
            // including an empty file, goes to the line-based parser.
            if (fi.Length == 163840 || fi.Length == 152222)// Old versions
            {
                try
                {
                    int error = 0;
                    ClientSettingsReader.LoadClientSettings(fileLocation,ref error);
                    // An error value of 0 is treated as failure. Writing to the event log may
                    // throw in some sessions, so that is swallowed and null is returned.
                    if (error == 0)
                    {
                        try
                        {
                            String msg = "Could not extract client settings from conifguration file [ConfigFilePath=" + configFilePath + "].";
                            EventLog.WriteEntry("RestoreSystem.RestoreClient", msg, EventLogEntryType.Error);
                        }
                        catch (Exception) { } //In case of running in non-interactive user exception will come, we want to continue
                        clientSettings = null;
                        return null;
                    }

                    // Each buffer is one byte longer than the longest text expected, so a NUL
                    // terminator fits. Trailing NULs are trimmed after ASCII decoding, so
                    // "abc\0\0..." becomes "abc".
                    byte[] clientName = new byte[17];
                    ClientSettingsReader.GetClientName(clientName);
                    clientSettings.clientName = Encoding.ASCII.GetString(clientName).TrimEnd('\0');

                    byte[] clientPassword = new byte[17];
                    ClientSettingsReader.GetClientPassword(clientPassword);
                    clientSettings.clientPassword = Encoding.ASCII.GetString(clientPassword).TrimEnd('\0');

                    byte[] clientStationName = new byte[17];
                    ClientSettingsReader.GetStationName(clientStationName);
                    clientSettings.clientStationName = Encoding.ASCII.GetString(clientStationName).TrimEnd('\0');

                    // The encriptionPassword argument is stored only on this path. The line-based
                    // path leaves the field null.
                    clientSettings.encriptionPassword = encriptionPassword;

                    // Fills the preallocated 32-byte key array in place.
                    ClientSettingsReader.GetEncryptionKey(clientSettings.encriptionKey);

                    byte[] serverAddress = new byte[33];
                    ClientSettingsReader.GetServerAddress(serverAddress);

                    string serverAddressStr = Encoding.ASCII.GetString(serverAddress).TrimEnd('\0');

                    clientSettings.serverAddress = serverAddressStr;
                    return clientSettings;
                }
                catch (Exception)
                {
                    // Any exception from the fixed-buffer reader clears the instance, and the
                    // method returns null at the end.
                    clientSettings = null;
                }
            }
            else
            {
               // The result of the line-based parse decides between returning the populated
               // instance and clearing it to null.
               if (LoadFromNewConfigType(fileLocation, clientSettings))
                 return clientSettings;
               else
                 return clientSettings = null;
            }
                        
        }
        catch {
            clientSettings = null;
        }

        return clientSettings;
      }
    }

    /// <summary>
    /// Reads the whole file, decrypts it in place, then decodes it as UTF-16 little-endian text.
    /// The lines run in this order: a count, the station name, a skipped line, the client name, the
    /// password, the server address, three skipped lines, and the key. Any exception, such as a
    /// missing line or a non-numeric count, returns false.
    /// </summary>
    public static bool LoadFromNewConfigType(string filename, ClientSettings settings)
    {
      using (FileStream fsFile = new FileStream(filename, FileMode.Open, FileAccess.Read))
      {
        StringReader txtReader = null;
        try
        {
          byte[] buffer = new byte[fsFile.Length];
          fsFile.Read(buffer, 0, (int)fsFile.Length);
          Decryption(ref buffer);

          txtReader = new StringReader(Encoding.Unicode.GetString(buffer));
          int count = int.Parse(txtReader.ReadLine());
          settings.clientStationName = txtReader.ReadLine();

          //skip restore path
          txtReader.ReadLine();

          settings.clientName = txtReader.ReadLine();
          settings.clientPassword = txtReader.ReadLine();
          settings.serverAddress = txtReader.ReadLine();

          //skip the rest
          txtReader.ReadLine();
          txtReader.ReadLine();
          txtReader.ReadLine();

          string encriptionKeyStr = txtReader.ReadLine();
          // The key line holds space-separated decimal numbers. Tokens that fail to parse or
          // exceed 255 are dropped silently, so "12 x 300 7" yields the two bytes {12, 7}.
          string[] split = encriptionKeyStr.Split(' ');
          List<byte> converted = new List<byte>();
          for (int i = 0; i < split.Length; i++)
          {
            try
            {
              byte val = Convert.ToByte(int.Parse(split[i]));
              converted.Add(val);
            }
            catch
            {
              // ignore
            }
          }
          settings.encriptionKey = converted.ToArray();
        }
        catch
        {
          return false;
        }
        finally
        {
          try
          {
            // dispose
            txtReader.Close();
            txtReader.Dispose();
          }
          catch { }
        }
      }

      return true;
    }
    /// <summary>
    /// Works in place over 16-bit little-endian pairs, rotating each right by 11 bits. For example,
    /// the pair value 0x0001 becomes 0x0020. With an odd length the last step throws, so it returns
    /// false after the earlier pairs have already been changed.
    /// </summary>
    public static bool Decryption(ref byte[] buffer)
    {
      string errorM;
      try
      {
        for (int i = 0; i < buffer.Length; i += 2)
        {
          ushort twoBytes = BitConverter.ToUInt16(buffer, i);

          int count = i;
          // Writes the rotated value back over the same two positions it was read from.
          foreach (byte b in BitConverter.GetBytes(CommonConvertion.RotateRight(twoBytes, 11)))
            buffer[count++] = b;
        }

        return true;
      }
      catch (Exception ex)
      {
        errorM = ex.Message;
      }

      return false;
    }
    private void ReadGlobal(StringReader buff)
    {

    }

    /// <summary>
    /// Fills the shared instance directly, bypassing any file. It creates the instance if absent,
    /// otherwise it overwrites every field. The key array is stored by reference, not copied.
    /// </summary>
    public static void LoadClientSettings(string clientName, string clientPassword,string clientStationName, string encriptionPassword, byte[] encriptionKey, string serverAddress)
    {
      lock (threadSafe)
      {
        if (clientSettings == null) clientSettings = new ClientSettings();
        Settings.clientName = clientName;
        Settings.clientPassword = clientPassword;
        Settings.clientStationName = clientStationName;
        Settings.encriptionPassword = encriptionPassword;
        Settings.encriptionKey = encriptionKey;
        Settings.serverAddress = serverAddress;
      }
    }
    #region ConvertMethodes

    class CommonConvertion
    {
      /// <summary>
      /// Marshals obj into a temporary unmanaged block of Marshal.SizeOf(obj) bytes, copies that
      /// into a managed array and frees the block.
      /// </summary>
      public static byte[] StructureToByteArray(Object obj)
      {
        int len = Marshal.SizeOf(obj);
        byte[] arr = new byte[len];
        IntPtr ptr = Marshal.AllocHGlobal(len);
        Marshal.StructureToPtr(obj, ptr, false);
        Marshal.Copy(ptr, arr, 0, len);
        Marshal.FreeHGlobal(ptr);
        return arr;
      }

      /// <summary>
      /// Writes the ASCII bytes with no length prefix or terminator and advances index by the byte
      /// count.
      /// </summary>
      public static void WriteString(string str, Stream buff, ref int index)
      {
        byte[] buffer = Encoding.ASCII.GetBytes(str);
        buff.Write(buffer, 0, buffer.Length);
        index += buffer.Length;
      }

      /// <summary>
      /// Each reader and writer helper wraps the stream in a new BinaryReader or BinaryWriter. It
      /// uses little-endian order and advances the stream position by the value's size.
      /// </summary>
      public static ushort readUInt16(Stream buff)
      {
        BinaryReader reader = new BinaryReader(buff);
        return reader.ReadUInt16();
      }
      public static uint readUInt32(Stream buff)
      {
        BinaryReader reader = new BinaryReader(buff);
        return reader.ReadUInt32();
      }
      public static ulong readUInt64(Stream buff)
      {
        BinaryReader reader = new BinaryReader(buff);
        return reader.ReadUInt64();
      }
      public static short readInt16(Stream buff)
      {
        BinaryReader reader = new BinaryReader(buff);
        return reader.ReadInt16();
      }
      public static int readInt32(Stream buff)
      {
        BinaryReader reader = new BinaryReader(buff);
        return reader.ReadInt32();
      }
      public static long readInt64(Stream buff)
      {
        BinaryReader reader = new BinaryReader(buff);
        return reader.ReadInt64();
      }
      public static void WriteUInt16(Stream buff, ushort number)
      {
        BinaryWriter writer = new BinaryWriter(buff);
        writer.Write(number);
      }
      public static void WriteUInt32(Stream buff, uint number)
      {
        BinaryWriter writer = new BinaryWriter(buff);
        writer.Write(number);
      }
      public static void WriteUInt64(Stream buff, ulong number)
      {
        BinaryWriter writer = new BinaryWriter(buff);
        writer.Write(number);
      }
      public static void WriteInt16(Stream buff, short number)
      {
        BinaryWriter writer = new BinaryWriter(buff);
        writer.Write(number);
      }
      public static void WriteInt32(Stream buff, int number)
      {
        BinaryWriter writer = new BinaryWriter(buff);
        writer.Write(number);
      }
      public static void WriteInt64(Stream buff, long number)
      {
        BinaryWriter writer = new BinaryWriter(buff);
        writer.Write(number);
      }
      /// <summary>
      /// Sizes the copy from obj's current runtime type, so obj must be non-null and bytearray must
      /// hold at least that many bytes. obj is then replaced by a new boxed structure.
      /// </summary>
      public static void ByteArrayToStructure(byte[] bytearray, ref object obj)
      {
        int len = Marshal.SizeOf(obj);
        IntPtr i = Marshal.AllocHGlobal(len);

        // Copy the array to unmanaged memory.
        Marshal.Copy(bytearray, 0, i, len);

        // Copy the unmanaged memory to the structure.
        obj = Marshal.PtrToStructure(i, obj.GetType());

        // release the unmanaged memory.
        Marshal.FreeHGlobal(i);
      }

      /// <summary>
      /// Masking the count keeps the shift within the type's width. A count of 0 or 8 returns the
      /// value unchanged because the overflowing half is cut off by the cast.
      /// </summary>
      public static byte RotateLeft(byte value, int count)
      {
        return (byte)((value << (count & 7)) | (value >> (8 - (count & 7))));
      }

      public static byte RotateRight(byte value, int count)
      {
        return (byte)((value >> (count & 7)) | (value << (8 - (count & 7))));
      }

      public static ushort RotateLeft(ushort value, int count)
      {
        return (ushort)((value << (count & 15)) | (value >> (16 - (count & 15))));
      }

      /// <summary>
      /// The count is masked to 0 to 15. Rotating 0x8001 right by 11 moves bit 0 to bit 5 and bit
      /// 15 to bit 4, giving 0x0030.
      /// </summary>
      public static ushort RotateRight(ushort value, int count)
      {
        return (ushort)((value >> (count & 15)) | (value << (16 - (count & 15))));
      }
    }

    #endregion
  }
}
