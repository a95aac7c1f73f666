/*
 * Records a machine fingerprint and a date in a binary file and checks a license against the
 * current machine. The fingerprint is the processor type, level and count plus the total size and
 * volume serial of drive C. WriteUserFile stores today's fingerprint as a user file (data type 0).
 * WriteLicenseFile reads such a file, adds an expiry date and rewrites it as a license file (type
 * 1), so the license carries the user's machine values. CheckLicense finds the single license file
 * under the common application data folder, compares its values with a fresh fingerprint and
 * checks the expiry against today. WriteData and ReadData must keep exactly the same field order.
 */
using System;
using System.IO;
using System.Text;

namespace iDAMLicenseMaker
{
    public class LicenseData
    {
//------------------------------------------------------------------------------------
        public struct SYSTEM_INFO
        {
            /// <summary>
            /// Filled by the kernel32 GetSystemInfo call; only the processor type, level and count
            /// are read from it.
            /// </summary>
            public UInt32 dwOemId;
            public UInt32 dwPageSize;
            public UInt32 lpMinimumApplicationAddress;
            public UInt32 lpMaximumApplicationAddress;
            public UInt32 dwActiveProcessorMask;
            public UInt32 dwNumberOfProcessors;
            public UInt32 dwProcessorType;
            public UInt32 dwAllocationGranularity;
            public UInt32 dwProcessorLevel;
            public UInt32 dwProcessorRevision;
        }

        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern void GetSystemInfo(ref LicenseData.SYSTEM_INFO pSI);

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern Int64 GetVolumeInformation(
            string PathName, StringBuilder VolumeNameBuffer,
            UInt32 VolumeNameSize, ref UInt32 VolumeSerialNumber,
            ref UInt32 MaximumComponentLength, ref UInt32 FileSystemFlags,
            StringBuilder FileSystemNameBuffer, UInt32 FileSystemNameSize);

        /// <summary>
        /// Each fingerprint field is filled either by GetUserData from this machine or by ReadData
        /// from a file; m_LicenseDate holds today after GetUserData and the stored date after
        /// ReadData.
        /// </summary>
        public Int64 m_ProcessorType;
        public Int64 m_ProcessorLevel;
        public Int64 m_NumberOfProcessors;    
        public DateTime m_LicenseDate;
        public Int64 m_DiskSize;
        public Int64 m_DiskVolumeSerial;
//------------------------------------------------------------------------------------
//
//------------------------------------------------------------------------------------
        public int m_DataType;//0:UserData, 1:LicenseData

        public LicenseData()
        {
            m_DataType = 0;
        }
//------------------------------------------------------------------------------------
//
//------------------------------------------------------------------------------------
        public Boolean CheckLicense()
        {
            String strFolderPath;
            String strExtPath;


            // The file's values go into this separate instance, while this instance receives the
            // current machine's values from GetUserData so the two can be compared field by field.
            LicenseData License = new LicenseData();

            strFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            strFolderPath += "\\iDAM\\";
            if (Directory.Exists(strFolderPath) == false)
            {
                return (false);
            }

            strExtPath = "*.iDAM_License";
            string[] LicenseFileNames = Directory.GetFiles(strFolderPath, strExtPath);
            // No license file, or more than one, counts as unlicensed.
            if(LicenseFileNames.Length != 1 )
            {
                return (false);
            }

//LicenseDataファイル情報
            if(License.ReadData(LicenseFileNames[0]) == false)
            {
                return (false);
            }
//User情報
            if(GetUserData() == false)
            {
                return(false);
            }
//Check
            if(License.m_DataType == 0 )return(false);
            if(m_ProcessorType != License.m_ProcessorType )return(false);
            if(m_ProcessorLevel != License.m_ProcessorLevel)return(false);
            if(m_NumberOfProcessors != License.m_NumberOfProcessors )return(false);
            if(m_DiskSize != License.m_DiskSize )return(false);
            if(m_DiskVolumeSerial != License.m_DiskVolumeSerial )return(false);
            // Both dates are at midnight, so Days counts whole days from today to the expiry. An
            // expiry of yesterday gives -1 and fails, while an expiry of today gives 0 and still
            // passes.
            if(License.m_LicenseDate.Subtract(m_LicenseDate).Days < 0 )return(false);

            return(true);
        }
//------------------------------------------------------------------------------------
//
//------------------------------------------------------------------------------------
        public String ReadLicenseDate()
        {
            String strFolderPath;
            String strExtPath;
            String strBuf;
            Int32 Value;

            strFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            strFolderPath += "\\iDAM\\";
            if (Directory.Exists(strFolderPath) == false)
            {
                return ("");
            }

            strExtPath = "*.iDAM_License";
            string[] LicenseFileNames = Directory.GetFiles(strFolderPath, strExtPath);
            if (LicenseFileNames.Length != 1)
            {
                return ("");
            }

//LicenseDataファイル情報
            if (ReadData(LicenseFileNames[0]) == false)
            {
                return ("");
            }

            // An empty string is returned on every failure, including a file that holds user data
            // rather than a license.
            if(m_DataType == 0 )return("");

            strBuf = "";
            // The parts are joined as year, zero-padded month and zero-padded day with Japanese
            // unit markers, so month 3 and day 7 become "03月07日" after the year.
            Value = m_LicenseDate.Year;
            strBuf = Value.ToString();
            strBuf += "年";
            strBuf += m_LicenseDate.Month.ToString("00");
            strBuf += "月";
            strBuf += m_LicenseDate.Day.ToString("00");
            strBuf += "日";
            
            return(strBuf);
        }
//------------------------------------------------------------------------------------
//
//------------------------------------------------------------------------------------
        public Boolean WriteLicenseFile(  String UserFileName , 
                                                        String LicenseFileName,
                                                        Int32 LicenseYaer,
                                                        Int32 LicenseMonth,
                                                        Int32 LicenseDay
                                                        )
        {
            String strDate;
            
            if(ReadData(UserFileName) == false)
            {
                return(false);
            }

            // Only a user file (type 0) can be turned into a license, and its fingerprint fields,
            // as read by ReadData, are written back unchanged.
            if(m_DataType != 0)
            {
                return(false);
            }

            // Month 3 and day 7 become "/03/07"; the year must have four digits for the "yyyy"
            // pattern, and an impossible date such as month 13 makes ParseExact throw out of this
            // method.
            strDate = LicenseYaer.ToString();
            strDate += "/";
            strDate += LicenseMonth.ToString("00");
            strDate += "/";
            strDate += LicenseDay.ToString("00");
            m_LicenseDate = DateTime.ParseExact(strDate , "yyyy/MM/dd", null);

            m_DataType = 1;//LicenseData

            return(WriteData(LicenseFileName));
        }
//------------------------------------------------------------------------------------
//
//------------------------------------------------------------------------------------
        public Boolean WriteUserFile(String fname)
        {
            if(GetUserData() == false)
            {
                return(false);
            }
            
            m_DataType = 0;//UserData
            return(WriteData(fname));
        }
//------------------------------------------------------------------------------------
//
//
//------------------------------------------------------------------------------------
      private Boolean GetUserData()
      {
            try{
                // The type is reset first, so a fingerprint taken here is always user data.
                m_DataType = 0;

                LicenseData.SYSTEM_INFO infoSystem;
                infoSystem = new LicenseData.SYSTEM_INFO();
                GetSystemInfo(ref infoSystem);
                // Going through ToString and Int64.Parse widens the unsigned 32-bit values to
                // Int64.
                m_ProcessorType = Int64.Parse(infoSystem.dwProcessorType.ToString());
                m_ProcessorLevel = Int64.Parse(infoSystem.dwProcessorLevel.ToString());
                m_NumberOfProcessors = Int64.Parse(infoSystem.dwNumberOfProcessors.ToString());
                // Today's date is stored so CheckLicense can compare it with the license expiry.
                m_LicenseDate = DateTime.Today;

                var lc = new DriveInfo("C");               
                // A drive C that is not ready makes the whole fingerprint fail, because its size
                // and serial are part of it.
                if (lc.IsReady == false)
                {
                    return (false);
                }
                m_DiskSize = lc.TotalSize;
                // lc.Name is the root path of drive C, which is the path GetVolumeInformation
                // receives.
                m_DiskVolumeSerial = GetVolumeSerial(lc.Name.ToString());
            }
            catch
            {
                return(false);
            }

            return (true);
        }
//------------------------------------------------------------------------------------
//
//
//------------------------------------------------------------------------------------
        private Int64 GetVolumeSerial(String strDriveLetter)
        {
             UInt32 uiVolSerialNumber = 0, MaxFileNameLen = 0;
             UInt32 uiFileSysFlags = 0;
             System.Text.StringBuilder sbVolName = new StringBuilder(256);
             System.Text.StringBuilder sbFileSysName = new StringBuilder(256);
             
             GetVolumeInformation(strDriveLetter, sbVolName, (UInt32)sbVolName.Capacity, ref uiVolSerialNumber, ref MaxFileNameLen, ref uiFileSysFlags, sbFileSysName, (UInt32)sbFileSysName.Capacity);

            // The call's result is not checked, so if it fails the serial stays 0.
            return(Convert.ToInt64(uiVolSerialNumber));
        }
//------------------------------------------------------------------------------------
//
//------------------------------------------------------------------------------------
       public Boolean WriteData(String fname)
       {
            Int32[] iRandom;
            Int64[] liRandom , limRandom;
            Int32 i,j;
            Random rnd;

            try
            {
                // File.OpenWrite does not truncate an existing file, so older bytes past the new
                // end remain; ReadData never reaches them because it stops after the type field.
                using (BinaryWriter writer = new BinaryWriter(File.OpenWrite(fname)))
                {
                    // Three fixed header bytes come first; ReadData skips them without checking
                    // their values.
                    writer.Write(new Byte[] { 1, 0, 1 });

                    iRandom = new Int32[20];
                    liRandom = new Int64[20];
                    limRandom = new Int64[20];

                    j = Environment.TickCount;

//ダミーデータ書き込み・ランダムデータSave
                    for (i = 0; i < 15; i++)
                    {
                        // Each pass seeds a new Random with the tick count plus the pass number,
                        // so every pass draws different values.
                        rnd = new Random(j);
                        j++;

                        // Fifteen pairs of filler values are written; they only pad the file and
                        // ReadData skips them.
                        writer.Write((Single)rnd.NextDouble());
                        writer.Write((Int32)rnd.Next(0, 100));

                        iRandom[i] = (Int32)rnd.Next(0, 100);
                        liRandom[i] = (Int32)rnd.Next(0, 80);
                        limRandom[i] = (Int32)rnd.Next(1, 120);//必ず一回は回す
                    }
//ダミーデータ書き込み・ランダムデータSave
                    for (i = 0; i < 10; i++)
                    {
                        writer.Write((Int64)liRandom[i]);
                        writer.Write((Int32)iRandom[i]);
                    }

                    // This value is written but never used; ReadData only skips it.
                    Int32 iLicMD = iRandom[0] + 1;

                    writer.Write((Int32)iLicMD);

                    // Each fingerprint value is stored with one of the stored offsets added. For
                    // example, 4 processors with liRandom[0] equal to 37 is written as 41, and
                    // ReadData gets 4 back by subtracting the 37 it read earlier.
                    writer.Write((Int64)(m_ProcessorType + liRandom[1]));
                    writer.Write((Int64)(m_ProcessorLevel + liRandom[3]));
                    writer.Write((Int64)(m_NumberOfProcessors + liRandom[0]));
                    writer.Write((Int64)(m_DiskSize + liRandom[2]));
                    writer.Write((Int64)(m_DiskVolumeSerial + liRandom[5]));

                    // The date is stored as separate year, month and day values, each with its own
                    // offset, and the data type follows with its own offset.
                    writer.Write((Int32)(m_LicenseDate.Year + iRandom[2]));
                    writer.Write((Int32)(m_LicenseDate.Month + iRandom[3]));
                    writer.Write((Int32)(m_LicenseDate.Day + iRandom[0]));

                    writer.Write((Int32)(m_DataType + iRandom[1]));

                    // Twelve trailing values end the file; ReadData never reads them.
                    for (i = 0; i < 12; i++)
                    {
                        writer.Write((Int64)limRandom[i]);
                    }

                    writer.Close();
                }

            }
            catch
            {
                return(false);
            }

            return(true);
        }
//------------------------------------------------------------------------------------
//
//------------------------------------------------------------------------------------
        public Boolean ReadData(String fname)
        {
         
            try
            {
                using (BinaryReader reader = new BinaryReader(File.OpenRead(fname)))
                {
                    Int32 i;

                    Int32[] iRandom = new Int32[20];
                    Int64[] liRandom = new Int64[20];

                    // The read order mirrors WriteData field for field. A short or truncated file
                    // throws EndOfStreamException, and the method returns false. Any fields
                    // already assigned keep their new values.
                    for (i = 0; i < 3; i++)
                    {
                        reader.ReadByte();//{ 1, 0, 1 }
                    }

                    for (i = 0; i < 15; i++)
                    {
                        reader.ReadSingle();
                        reader.ReadInt32();
                    }
                    // These are the offsets WriteData stored, and they are needed to recover every
                    // value that follows.
                    for (i = 0; i < 10; i++)
                    {
                        liRandom[i] = (Int64)reader.ReadInt64();
                        iRandom[i] = (Int32)reader.ReadInt32();
                    }
                    reader.ReadInt32();//iLicMD

                    Int32 iRtemp1 = iRandom[0];

                    m_ProcessorType = (Int64)(reader.ReadInt64() - liRandom[1]);
                    m_ProcessorLevel = (Int64)(reader.ReadInt64() - liRandom[3]);
                    m_NumberOfProcessors = (Int64)(reader.ReadInt64() - liRandom[0]);
                    m_DiskSize = (Int64)(reader.ReadInt64() - liRandom[2]);
                    m_DiskVolumeSerial = (Int64)(reader.ReadInt64() - liRandom[5]);

                    String strDate;
                    strDate = "";
                    // Year, month and day are recovered by subtracting their offsets and rebuilt
                    // as "yyyy/MM/dd". Values that do not form a valid date make ParseExact throw,
                    // so the file is rejected.
                    i = (Int32)(reader.ReadInt32() - iRandom[2]);
                    strDate = i.ToString();
                    strDate += "/";
                    i = (Int32)(reader.ReadInt32() - iRandom[3]);
                    strDate += i.ToString("00");
                    strDate += "/";
                    i = (Int32)(reader.ReadInt32() - iRandom[0]);
                    strDate += i.ToString("00");

                    m_LicenseDate = DateTime.ParseExact(strDate, "yyyy/MM/dd", null);

                    // The type recovered here decides whether the file counts as user data (0) or
                    // a license (1).
                    m_DataType = (Int32)(reader.ReadInt32() - iRandom[1]);

                    reader.Close();
                }
            }
            catch
            {
                return (false);
            }

           return(true);
        }
    }
}
