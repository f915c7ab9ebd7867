/*
 * Tracks a time-limited trial and registration state, stores it in a DES-encrypted file, and binds
 * it to the machine through an MD5 hash of a disk serial number. The constructor loads the file if
 * it exists; otherwise it starts a fresh state with rootWord set to the current ticks, writes the
 * machine hash to the registry, and saves. isReadyToUse sorts the state into codes: 0 when
 * registered and still valid, 1 within 7 days of rootWord, 2 within 15 days of a product key being
 * applied, and negative values when a period has expired or the clock seems to have gone
 * backwards. ApplyProductKey and then ApplayRegistration move the state forward, and each saves at
 * once.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Text;

namespace PredictiveTyper.Model
{
    public class WordDictBase
    {
        private List<string> words;
        /// <summary>
        /// Ticks at which the 7-day period starts; Initialize sets it to 0, which puts that period
        /// far in the past.
        /// </summary>
        private long rootWord;// korjeneni
        /// <summary>
        /// Ticks at which a valid product key was applied, which starts the 15-day period.
        /// </summary>
        private long initWord;
        /// <summary>
        /// Ticks at which the state was last created; a current time earlier than this counts as a
        /// clock rollback and resets the state.
        /// </summary>
        private long lastWord;
        /// <summary>
        /// MD5 hex of a disk or volume serial number, or "0" when neither can be read.
        /// </summary>
        public string code;
        /// <summary>
        /// Set to 1 once CheckKey has accepted a product key.
        /// </summary>
        private long isInitialized;
        private long isReady;
        /// <summary>
        /// Set to 1 once a registration hash has been accepted.
        /// </summary>
        private long isFull;
        private string serializationPath;
        /// <summary>
        /// initData holds the accepted product key, and readyData holds the accepted registration
        /// hash.
        /// </summary>
        public string initData;
        public string readyData;

        public WordDictBase(string fileName)
        {
            serializationPath = fileName;
            FileInfo fi = new FileInfo(fileName);
            if (fi.Exists)
                Deserialiez(fileName);
            else
            {
                // The branch through Initialize starts with rootWord at 0 and so with no trial
                // period; the other branch gives a full 7-day period.
                if (HaveSource())
                {
                    Initialize();
                }
                else
                {
                    // InitializeFirst does not save by itself, so Serialize must follow it, or the
                    // trial start would be lost.
                    InitializeFirst();
                    MakeSource();
                    Serialize(fileName);
                }
            }
        }

        public void InitializeFirst()
        {
            lastWord=DateTime.Now.Ticks;

            isFull = 0;
            isInitialized = 0;
            rootWord = DateTime.Now.Ticks;
            initWord = 0;
            isReady = 0;
            initData = "";
            readyData = "";

            // The file path is passed as the drive, and only its first character is used when no
            // physical disk serial can be read; for example, "C:\\data\\d.bin" gives drive "C".
            code = GetHDDSerialNumber(serializationPath);
        }
        public void Initialize()
        {
            lastWord=DateTime.Now.Ticks;

            isFull = 0;
            isInitialized = 0;
            rootWord = 0;
            initWord = 0;
            isReady = 0;
            initData = "";
            readyData = "";

            code = GetHDDSerialNumber(serializationPath);
            Serialize(serializationPath);
        }
        /// <summary>
        /// For example, with rootWord three days ago and no key applied, the result is 1; at eight
        /// days it is -1.
        /// </summary>
        public int isReadyToUse()
        {
            if (isFull == 1)
            {
                if (CheckRegistration())
                {
                    return 0;
                }else
                {
                    Initialize();
                    return -1;
                }
            }
            if (isInitialized != 1)
            {
                DateTime dateOfRoot = new DateTime(rootWord);
                DateTime tmpDate_1 = DateTime.Now;
                // A current time earlier than lastWord counts as a clock set backwards, and it
                // wipes the state.
                if (tmpDate_1.Ticks < lastWord)
                {
                    Initialize();
                    return -1;
                }
                dateOfRoot = dateOfRoot.AddDays(7);
                DateTime tmpDate_2 = DateTime.Now;
                if (tmpDate_2.Ticks < dateOfRoot.Ticks)
                {
                    return 1;
                }
                else
                    return -1;
            }else
            {
                if (isFull != 1)
                {
                    DateTime dateOfInit = new DateTime(initWord);
                    DateTime tmpDate_ = DateTime.Now;
                    if (tmpDate_.Ticks < lastWord)
                    {
                        Initialize();
                        return -1;
                    }
                    // For example, a key applied on day 2 gives 2 until day 17 and -2 after that.
                    dateOfInit = dateOfInit.AddDays(15);
                    
                    if (dateOfInit.Ticks > DateTime.Now.Ticks)
                    {
                        return 2;
                    }else
                        return -2;
                }
                else
                {
                    Initialize();
                    return -1;
                }
            }
        }
        public int WordCount()
        {
            // Whole days left in the 7-day period; for example, rootWord 3.5 days ago gives 7 - 3
            // = 4. The result goes negative after the period ends and is hugely negative when
            // rootWord is 0.
            return 7 - (DateTime.Now - new DateTime(rootWord)).Days;
        }
        /// <summary>
        /// Writes six Int64 fields and then three length-prefixed strings, in exactly the order
        /// Deserialiez reads them back; each 16-character hex literal becomes the 8-byte DES key or
        /// IV.
        /// </summary>
        public void Serialize(string fileName)
        {
            FileStream out_stream = null;
            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                ICryptoTransform encryptor = des.CreateEncryptor(
                StringToByteArray("0123456789abcdef"),
                StringToByteArray("fedcba9876543210"));

                out_stream = new FileStream(fileName, FileMode.Create);

                CryptoStream cs = new CryptoStream(out_stream, encryptor,CryptoStreamMode.Write);
                BinaryWriter bw = new BinaryWriter(cs);

                bw.Write(isFull);
                bw.Write(isInitialized);
                bw.Write(isReady);
                bw.Write(lastWord);
                bw.Write(rootWord);
                bw.Write(initWord);
                bw.Write(code);
                bw.Write(initData);
                bw.Write(readyData);

                // Writes the final padded DES block; without it the file would end short and could
                // not be decrypted.
                cs.FlushFinalBlock();
            }
            catch (System.Exception)
            {
                int baseValue = 4;
                isInitialized = baseValue + 87;
            }
            finally
            {
                if (out_stream != null)
                    out_stream.Close();
            }
        }
        /// <summary>
        /// Any failure while reading, such as a truncated file, wrong content or bad padding, falls
        /// through to Initialize, which resets the state and overwrites the file.
        /// </summary>
        private void Deserialiez(string fileName)
        {
            FileStream in_stream = null;
            FileInfo fi = new FileInfo(fileName);
            if (fi.Exists)
                try
                {
                    DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                    ICryptoTransform decryptor = des.CreateDecryptor(
                        StringToByteArray("0123456789abcdef"),
                        StringToByteArray("fedcba9876543210"));

                    in_stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                    CryptoStream decStream = new CryptoStream(in_stream, decryptor, CryptoStreamMode.Read);
                    BinaryReader br = new BinaryReader(decStream);

                    isFull = br.ReadInt64();
                    isInitialized = br.ReadInt64();
                    isReady = br.ReadInt64();
                    lastWord = br.ReadInt64();
                    rootWord = br.ReadInt64();
                    initWord = br.ReadInt64();
                    code =  br.ReadString();
                    initData = br.ReadString();
                    readyData = br.ReadString();
                    
                    br.Close();
                }
                catch (System.Exception){
                    if(in_stream!=null){
                        in_stream.Close();
                        // Nulling the stream stops the finally block from closing it a second
                        // time.
                        in_stream = null;
                    }
                    Initialize();
                }
                finally{
                    if (in_stream != null)
                        in_stream.Close();
                }
        }
        /// <summary>
        /// Copies the BitConverter bytes of number into data at offset and returns the next offset;
        /// if they don't fit, nothing is written and offset comes back unchanged. For example,
        /// offset 4 in a 16-byte array fills bytes 4 to 11 and returns 12.
        /// </summary>
        private int AddBytes(long number, int offset, byte[] data)
        {
            byte[] bytes;

            bytes = BitConverter.GetBytes(number);
            if ((bytes.Length + offset) <= data.Length)
            {    for (long i = offset; i < offset + bytes.Length; i++)
                {
                    data[i] = bytes[i - offset];
                }
                return offset + bytes.Length;
            }
            return offset;
        }
        /// <summary>
        /// Layout is an 8-byte length followed by the UTF-8 bytes, which LoadString reads back in
        /// the same order.
        /// </summary>
        private int AddString(string str, int offset, byte[] data)
        {
            if (str == null)
                str = "";
            UTF8Encoding utf = new UTF8Encoding();
            byte[] bytes = utf.GetBytes(str);
            AddBytes(bytes.Length, offset, data);
            // The offset moves past the length slot even when AddBytes could not write it.
            offset += 8;
            if ((bytes.Length + offset) <= data.Length)
            {
                for (long i = offset; i < offset + bytes.Length; i++)
                {
                    data[i] = bytes[i - offset];
                }
                return offset + bytes.Length;
            }
            return offset;
        }
        private int LoadString(int offset, byte[] data,out string str)
        {
            long length = BitConverter.ToInt64(data, offset);
            offset += 8;
            UTF8Encoding utf8 = new UTF8Encoding();
            str = utf8.GetString(data, offset, (int)length);
            return offset + (int)length;
        }
        /// <summary>
        /// Two lowercase hex digits per byte; for example, {0x0A, 0xFF} gives "0aff".
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
                hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }
        /// <summary>
        /// Reads each pair of hex digits as one byte; for example, "0aff" gives {0x0A, 0xFF}. An
        /// odd length makes the last Substring throw.
        /// </summary>
        public static byte[] StringToByteArray(String hex)
        {
            int NumberChars = hex.Length;
            byte[] bytes = new byte[NumberChars / 2];
            for (int i = 0; i < NumberChars; i += 2)
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            return bytes;
        }
        /// <summary>
        /// Prefers the physical disk serial from HardDiskID and falls back to the WMI volume serial
        /// of a drive letter; a serial of "0" or any WMI error gives "0", and otherwise the result
        /// is 32 hex characters.
        /// </summary>
        public string GetHDDSerialNumber(String drive)
        {
            string hardDiskSerialNumber = HardDiskID();
            if (!string.IsNullOrEmpty(hardDiskSerialNumber) && hardDiskSerialNumber != "0")
            {
                return MD5(hardDiskSerialNumber);
            }
            try
            {
                //check the argument  
                if (drive == "" || drive == null)
                {
                    //System drive  
                    drive = "C";
                    // GetLogicalDrives returns entries such as "C:\\", which are cut down to the
                    // bare letter.
                    String[] strLogicalDrives = Environment.GetLogicalDrives();
                    if (strLogicalDrives.Length > 0)
                    {
                        drive = strLogicalDrives[0];
                        if (drive.Length > 1)
                            drive = drive.Substring(0, 1);
                    }
                    else
                        drive = "C";
                }
                else //passed drive letter  
                    drive = drive[0].ToString();
                //to get volume serial number  
                ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + drive + ":\"");
                disk.Get();
                if (disk["VolumeSerialNumber"].ToString() != "0")
                {
                    return MD5(disk["VolumeSerialNumber"].ToString());
                }
                else
                    return "0";
            }
            catch (System.Exception)
            {
                return "0"; //If Exception occurs, then return 0  
            }
        }
        /// <summary>
        /// Returns the first non-empty SerialNumber among the Win32_DiskDrive instances, and an
        /// empty string if there is none or on any error.
        /// </summary>
        public static string HardDiskID()
        {
            try
            {
                ManagementClass mangnmt = new ManagementClass("Win32_DiskDrive");
                ManagementObjectCollection mcol = mangnmt.GetInstances();
                string result = string.Empty;
                foreach (ManagementObject strt in mcol)
                {
                    result = Convert.ToString(strt["SerialNumber"]);

                    foreach (PropertyData test in strt.Properties)
                    {
                        Console.WriteLine(test.Name + " " + test.Value);
                    }

                    if (result != string.Empty)
                    {
                        return result;
                    }
                }
                return result;
            }
            catch
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// An invalid key is ignored without feedback. If rootWord is 0, as after Initialize,
        /// initWord stays 0, so the 15-day period has already passed and isReadyToUse returns -2.
        /// </summary>
        public void ApplyProductKey(string key)
        {
            if (CheckKey(key))
            {
                initData = key;
                isInitialized = 1;
                if (rootWord > 0)
                  initWord = DateTime.Now.Ticks;
                else
                    initWord = 0;
                Serialize(serializationPath);
            }
        }
        public bool ApplayRegistration(string registerHash){
            // The expected hash is the MD5 hex of the product key followed by the machine code,
            // compared case-sensitively, so the caller must pass lowercase hex.
            string hashCode = MD5(initData + code.ToString());
            if (hashCode == registerHash)
            {
                readyData = registerHash;
                isFull = 1;
                Serialize(serializationPath);
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Recomputes the hash from the current machine code, so a state file copied to a machine
        /// with a different serial fails here, and isReadyToUse then resets it.
        /// </summary>
        public bool CheckRegistration()
        {
            string hashCode = MD5(initData + code.ToString());
            if (hashCode == readyData)
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Hashes the UTF-8 bytes into 16 bytes and formats them as 32 lowercase hex characters.
        /// </summary>
        public string MD5(string str)
        {
            var md5 = new MD5CryptoServiceProvider();
            var bytes = Encoding.UTF8.GetBytes(str);

            bytes = md5.ComputeHash(bytes);

            StringBuilder sb = new StringBuilder();
            foreach (var @byte in bytes)
                sb.Append(@byte.ToString("x2").ToLower());
            return sb.ToString();
        }
        public bool CheckKey(string key)
        {
            try
            {
                key = key.Replace("-","");
                // After dashes are removed, exactly 25 characters are needed: one check character
                // followed by 24 hex digits that make 12 bytes.
                if (key.Length != 25)
                {
                    return false;
                }
                string tmp_end_key = "";
                for (int i = key.Length - 1; i >= 0; i--)
                {
                    if (key[i] != '0')
                    {
                        tmp_end_key = key[i] + "";
                        break;
                    }
                }
                if (tmp_end_key == "")
                {
                    tmp_end_key = "F";
                }
                // The first character must equal the last character that is not '0'.
                if (key[0] != tmp_end_key[0])
                {
                    return false;
                }
                byte[] base64Data = StringToByteArray(key.ToLower().Substring(1, key.Length - 1));
                // Bytes 8 to 11 must be pairwise sums, mod 256, of bytes 0 to 7; for example, 0x10
                // and 0xF5 require byte 8 to be 0x05.
                if (base64Data[8] != ((base64Data[0] + base64Data[1]) % 256))
                {
                    return false;
                }
                if (base64Data[9] != ((base64Data[2] + base64Data[3]) % 256))
                {
                    return false;
                }
                if (base64Data[10] != ((base64Data[4] + base64Data[5]) % 256))
                {
                    return false;
                }
                if (base64Data[11] != ((base64Data[6] + base64Data[7]) % 256))
                {
                    return false;
                }
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                ICryptoTransform decryptor = des.CreateDecryptor(
                    StringToByteArray("0123456789abcdef"),
                    StringToByteArray("fedcba9876543210"));

                // The first 8 bytes are decrypted with the same key and IV as the state file, and
                // the checks below use mod 255, not 256. Non-hex characters or a short decrypted
                // result throw, which gives false.
                byte[] tmp = decryptor.TransformFinalBlock(base64Data, 0, 8);
                if (tmp[0] != (byte)((tmp[1] + tmp[3] + tmp[2]) % 255))
                {
                    return false;
                }
                if (tmp[5] != (byte)(((tmp[0] + tmp[1]) + tmp[4]) % 255))
                {
                    return false;
                }
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Always returns false, so the constructor takes the InitializeFirst path whenever no
        /// state file exists.
        /// </summary>
        private bool HaveSource()
        {
            return false;
        }
        /// <summary>
        /// Stores the machine hash as "initialized" under SOFTWARE\PredictiveTyper in both HKCU and
        /// HKLM; a failure in one hive, such as missing write access to HKLM, is swallowed and does
        /// not stop the other.
        /// </summary>
        public void MakeSource()
        {
            try
            {
                RegistryKey rk = Registry.CurrentUser;
                rk = rk.OpenSubKey("SOFTWARE", true);
                if (rk.GetSubKeyNames().Contains("PredictiveTyper"))
                {
                    rk = rk.OpenSubKey("PredictiveTyper", true);
                    rk.SetValue("initialized", GetHDDSerialNumber(serializationPath));
                }
                else
                {
                    rk.CreateSubKey("PredictiveTyper");
                    rk = rk.OpenSubKey("PredictiveTyper", true);
                    rk.SetValue("initialized", GetHDDSerialNumber(serializationPath));
                }
            }catch (System.Exception) { }
            try
            {
                RegistryKey rk = Registry.LocalMachine;
                rk = rk.OpenSubKey("SOFTWARE", true);
                if (rk.GetSubKeyNames().Contains("PredictiveTyper"))
                {
                    rk = rk.OpenSubKey("PredictiveTyper", true);
                    rk.SetValue("initialized", GetHDDSerialNumber(serializationPath));
                }
                else
                {
                    rk.CreateSubKey("PredictiveTyper");
                    rk = rk.OpenSubKey("PredictiveTyper", true);
                    rk.SetValue("initialized", GetHDDSerialNumber(serializationPath));
                }
            }
            catch (System.Exception) { }
        }
    }
}
