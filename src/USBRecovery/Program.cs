/*
 * Main derives the license file name from the product ID, sizes the code array the native license
 * library expects, sets the create and staging flags from the command line and runs Form1. The
 * remaining static members provide P/Invoke entry points into LicenseLib.dll with structs laid out
 * to match its records. They also provide a WMI lookup from a drive letter to a USB device serial,
 * and hex-encoded encryption of strings with the fixed key and IV.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Management;
using System.Security.Cryptography;

namespace USBRecovery
{
    static class Program
    {
        /// <summary>
        /// Pack = 1 with sequential layout gives a 172-byte record with no padding: three 4-byte
        /// integers, then five inline 32-byte ANSI buffers, each holding at most 31 characters plus
        /// a terminator.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        internal struct TLicense
        {
            public Int32 lcnStartDate;        //ライセンス情報作成日
            public Int32 lcnLastDate;         //製品ライセンス有効限度日
            public Int32 lcnStatus;           //ライセンスステータス
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public String lcnProdID;      //プロダクトID
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public String lcnLicense;     //製品ライセンス番号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public String lcnMCCode;      //マシンコード
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public String lcnPassCode;    //パスコード
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public String lcnUSBSerial;   //USBメモリの書換え防止用シリアル
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        internal struct TLicense2
        {
            public Int32 lcnOKCount;
            /// <summary>
            /// Main allocates the 100 slots this attribute declares, so the array is not null when
            /// the struct is marshaled to the native calls.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)] public String[] lcnOKCode;
        }

        public const string ProdID = "B1P8";
        public const string AppName = "点字編集システム";
        public const string LicenseURL = "https://www.license.example/ninshou/USBRecovery.php";
        public const string LicenseURLStaging = "https://staging.license.example/ninshou/USBRecovery.php";
        public static TLicense lic;
        public static TLicense2 lic2;
        public static string LicenseFile;
        public static Boolean isCreate = false;
        public static Boolean isStaging = false;
        public static Boolean isSerial = false;
        //書き込み時のライセンス情報入力情報を暗号化するKEY等
        public const string KEYSTR = "KEY_PLACEHOLDER_0000000000000000";
        public const string IVSTR = "IV_PLACEHOLDER_00000000000000000";

        // ライセンス情報を保存する
        [DllImport("LicenseLib.dll", SetLastError = true)]
        public static extern void CalcLicenseCD(Int32 src, [MarshalAs(UnmanagedType.LPStr)] StringBuilder cd1);

        [DllImport("LicenseLib.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ReadLicense(string inf_path, ref TLicense lic1, ref TLicense2 lic2, int pkgMode);

        [DllImport("LicenseLib.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int WriteLicense(string inf_path, ref TLicense lic1, ref TLicense2 lic2, int pkgMode);

        [STAThread]
        static void Main()
        {
            // LicenseFile starts null and ProdID2FileName appends to it, so this must run once; a
            // second call would append the hex again.
            ProdID2FileName(ProdID, ref LicenseFile);
            lic2.lcnOKCode = new string[100];

            // コマンドライン引数の解析
            foreach (string cmdstr in System.Environment.GetCommandLineArgs())
            {
                // IndexOf makes this a substring test, so any argument containing the token
                // counts, the executable path included, and one argument can set both flags.
                int idx = cmdstr.IndexOf("usbcreatemode4593");  //引数判定
                if (0 <= idx)
                {
                    isCreate = true;
                }
                idx = cmdstr.IndexOf("staging4593");  //引数判定
                if (0 <= idx)
                {
                    isStaging = true;
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }

        // USBメモリのシリアルNo.を取得する
        public static string GetUSBSerial(string strDriveLetter)
        {
            ManagementObjectCollection ObjList1, ObjList2;
            string str;
            String strDriveName = null;
            String strPNPDeviceID = null;

            // Walks WMI from each USB disk drive to its partitions, and from each partition to its
            // logical disks, by swapping the query text on one searcher.
            using (ManagementObjectSearcher Searcher1 = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_DiskDrive Where InterfaceType='USB'"))
            {
                foreach (ManagementObject VARIABLE in Searcher1.Get())
                {
                    str = VARIABLE.GetPropertyValue("DeviceID").ToString();
                    Searcher1.Query.QueryString = "ASSOCIATORS OF {Win32_DiskDrive.DeviceID='" + str + "'} WHERE AssocClass = Win32_DiskDriveToDiskPartition";
                    ObjList2 = Searcher1.Get();
                    if (0 < ObjList2.Count)
                    {
                        foreach (ManagementObject VARIABLE2 in ObjList2)
                        {
                            str = VARIABLE2.GetPropertyValue("DeviceID").ToString();
                            Searcher1.Query.QueryString = "ASSOCIATORS OF {Win32_DiskPartition.DeviceID='" + str + "'} WHERE AssocClass = Win32_LogicalDiskToPartition";
                            ObjList1 = Searcher1.Get();
                            if (0 < ObjList1.Count)
                            {
                                foreach (ManagementObject VARIABLE3 in ObjList1)
                                {
                                    strDriveName = VARIABLE3.GetPropertyValue("DeviceID").ToString();
                                    strPNPDeviceID = VARIABLE.GetPropertyValue("PNPDeviceID").ToString();
                                };
                                // The comparison uses the drive name left by the inner loop, so
                                // the caller must pass it in Win32_LogicalDisk.DeviceID form, such
                                // as E:.
                                if (strDriveLetter == strDriveName)
                                {
                                    // The serial is the text after the last backslash of the PNP
                                    // device ID, minus its last ampersand suffix:
                                    // USBSTOR\DISK&VEN_A&PROD_B\ABC123&0 gives ABC123. If no
                                    // ampersand follows that backslash, Substring throws.
                                    int idx = strPNPDeviceID.LastIndexOf('\\');
                                    string resStr = strPNPDeviceID.Substring(idx + 1);

                                    idx = resStr.LastIndexOf('&');
                                    resStr = resStr.Substring(0, idx);

                                    return resStr;
                                }
                            }
                        }
                    }
                }
            }

            return String.Empty;
        }

        public static int ProdID2FileName(string prod_id, ref string file_name)
        {
            // Each ASCII byte becomes uppercase hex with no padding, so B1P8 appends 42315038; the
            // method returns 0 in every case.
            foreach (var value in Encoding.ASCII.GetBytes(prod_id))
            {
                file_name += string.Format("{0:X}", value);
            }
            return 0;
        }
        static public String BytesToString(byte[] bs)
        {
            // BitConverter gives pairs such as 0A-1B; removing the dashes leaves 0A1B, two
            // uppercase digits per byte.
            return BitConverter.ToString(bs).Replace("-", String.Empty);
        }

        //-----------------------------
        //  文字列をAES暗号化
        //-----------------------------
        public static string EncryptString(string message)
        {
            byte[] key = Encoding.ASCII.GetBytes(KEYSTR);
            byte[] vec = Encoding.ASCII.GetBytes(IVSTR);

            string cipherText = null;
            RijndaelManaged rijndael = new RijndaelManaged();

            // A 256-bit block requires a 32-byte IV, and zero padding fills the last block, so a
            // 5-byte message yields one block, or 64 hex characters.
            rijndael.BlockSize = 256;
            rijndael.Key = key;
            rijndael.IV = vec;
            rijndael.Mode = CipherMode.CBC;
            rijndael.Padding = PaddingMode.Zeros;

            try
            {
                MemoryStream encryptedData = new MemoryStream();

                using (CryptoStream cs = new CryptoStream(encryptedData, rijndael.CreateEncryptor(key, vec), CryptoStreamMode.Write))
                {
                    // StreamWriter encodes the message as UTF-8. Closing it, and then the
                    // CryptoStream, flushes the final padded block into encryptedData before
                    // ToArray reads it.
                    using (StreamWriter sw = new StreamWriter(cs))
                    {
                        sw.Write(message);
                        sw.Close();
                    }

                    cs.Close();
                }
                cipherText = BytesToString(encryptedData.ToArray());
                encryptedData.Close();

            }
            catch (Exception e)
            {
                // On failure the error goes only to the console, and the method returns null
                // because cipherText was never assigned.
                Console.WriteLine("An error occurred: {0}", e.Message);
            }
            finally
            {
                rijndael.Clear();
            }

            return cipherText;
        }
    }
}
