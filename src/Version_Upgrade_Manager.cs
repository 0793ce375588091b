/*
 * Loads a version-upgrade INI file and turns each section into a list of framed byte blocks. When
 * the extension is .ncr, the file is first decrypted to a temporary copy. The constructor drives
 * the work: Update_Object_Data lists the sections, Get_Section_Data reads each section's keys, and
 * ConvertToDataArray wraps each block's hex text in a frame. Each section also gets a block 0xFFFD
 * built from its Blocks, CRC and HardwareID entries. Callers then fetch blocks by section and id
 * through Get_Block_Data and work out progress from where the id sits in the section's range.
 * Failures are swallowed throughout, which leaves Is_File_Valid false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace AIS220_Device_Monitor
{
    public class Version_Upgrade_Manager
    {
        /// <summary>
        /// Filled only by the constructor, and only with sections that have at least two distinct
        /// numeric block ids.
        /// </summary>
        public List<Version_Upgrade_Section_Data_Object> Sections_Data_List;
        /// <summary>
        /// True only when at least one section was parsed; it stays false if the file is missing,
        /// unreadable or fails to decrypt.
        /// </summary>
        public bool Is_File_Valid;

        #region Public functions
        /// <summary>
        /// The decrypted copy is deleted after parsing, while a plain file is left in place. A
        /// failed decryption returns an empty path, which File.Exists rejects, so the object stays
        /// empty instead of throwing.
        /// </summary>
        public Version_Upgrade_Manager(String Original_File_Path)
        {
            String iniPath = "";
            bool fileIsEncrypted = false;

            Sections_Data_List = new List<Version_Upgrade_Section_Data_Object>();
            try
            {
                if (Check_If_File_Is_Encrypted(Original_File_Path))
                {
                    iniPath = Decrypt_File(Original_File_Path);
                    fileIsEncrypted = true;
                }
                else
                {
                    iniPath = Original_File_Path;
                    fileIsEncrypted = false;
                }
                if (File.Exists(iniPath))
                {
                    if (Update_Object_Data(iniPath))
                    {
                        Is_File_Valid = true;
                    }
                    if (fileIsEncrypted)
                        File.Delete(iniPath);
                }
            }
            catch { }
        }
        public Byte[] Get_Block_Data(UInt16 BlockID, String Section_Name)
        {
            for (int i = 0; i < Sections_Data_List.Count; i++)
            {
               // Any matching section answers 0xFFFF before its blocks are searched; an unknown
               // section name falls through to the filler frame below.
               if (Sections_Data_List[i].Section_Name == Section_Name)
               {
                   if (BlockID == 0xFFFF) //Tell me if this is a empty file or this file contain valid blocks
                     return new Byte[1] { 1 };

                   for (int j = 0; j < Sections_Data_List[i].Data_Blocks_List.Count; j++)
                   {
                       if (BlockID == Sections_Data_List[i].Data_Blocks_List[j].Block_ID)
                           return Sections_Data_List[i].Data_Blocks_List[j].Block_Data_Array;
                   }
               }
            }
            // Reached for an unknown section or id: returns a frame for the requested id holding
            // 256 bytes of 0xFF, whose length field wraps to 0 because 256 % 256 = 0.
            return ConvertToDataArray(BlockID, Get_Empty_Block_Data());
        }
        /// <summary>
        /// Returns null rather than an empty list when no sections were loaded.
        /// </summary>
        public List<String> Get_Sections_Names_List()
        {
            try
            {
                List<String> tmpSectionsNamesList = new List<String>();
                for (int i = 0; i < Sections_Data_List.Count; i++)
                    tmpSectionsNamesList.Add(Sections_Data_List[i].Section_Name);

                if(tmpSectionsNamesList.Count > 0)
                       return tmpSectionsNamesList;
            }
            catch { }
            return null;
        }
        /// <summary>
        /// Clamps BlockID into the section's range and measures its distance from the top. With min
        /// 10, max 110 and id 35, (110 - 35) * 100 / 100 = 75, and FD devices count the other way,
        /// giving 25. Stored sections always have distinct min and max, so the divisor is never
        /// zero. Unknown sections give 0.
        /// </summary>
        public float Calculate_Progress_Percentage(UInt16 BlockID, String Section_Name, bool Is_FD_Device)
        {
            for (int i = 0; i < Sections_Data_List.Count; i++)
            {
                if (Sections_Data_List[i].Section_Name == Section_Name)
                {
                    if(BlockID < Sections_Data_List[i].Minimal_Value)
                        BlockID = Sections_Data_List[i].Minimal_Value;
                    if (BlockID > Sections_Data_List[i].Maximal_Value)
                        BlockID = Sections_Data_List[i].Maximal_Value;

                    float currentPercentage = 0;
                    currentPercentage = (float)((Sections_Data_List[i].Maximal_Value - BlockID) * 100) / (Sections_Data_List[i].Maximal_Value - Sections_Data_List[i].Minimal_Value);
                    if (Is_FD_Device)
                        currentPercentage = 100 - currentPercentage;

                    return currentPercentage;
                }
            }
            return 0;
        }
		#endregion Public functions

        #region Private functions handle this object
        /// <summary>
        /// Sections that fail to parse are skipped; the result is true only if at least one section
        /// was added.
        /// </summary>
        bool Update_Object_Data(String Original_File_Path)
        {
            try
            {
                List<String> sectionsList = Get_Sections_List(Original_File_Path);
                if (sectionsList != null && sectionsList.Count > 0)
                {
                    for (int i = 0; i < sectionsList.Count; ++i)
                    {
                        Version_Upgrade_Section_Data_Object section = Get_Section_Data(Original_File_Path, sectionsList[i]);
                        if (section != null)
                            Sections_Data_List.Add(section);
                    }
                    if (Sections_Data_List.Count > 0)
                        return true;
                }
            }
            catch { }
            return false;
        }

        Version_Upgrade_Section_Data_Object Get_Section_Data(String INI_Path, String Section_Name)
        {
            Version_Upgrade_Section_Data_Object sectionDataObject = new Version_Upgrade_Section_Data_Object(Section_Name);
            List<String> keysList = Get_Section_Keys(INI_Path, Section_Name);
            Boolean firstLine = false;
            String dataRead;
            UInt16 blockID = 0;
            if (keysList != null && keysList.Count > 0)
            {
                #region Initial special variables
                // The information block uses the reserved id 0xFFFD and is added before the
                // numeric keys, so it never affects the min/max range.
                blockID = 0xFFFD;
                dataRead = Prepere_Block_Information_Data(Section_Name, INI_Path);
                sectionDataObject.Data_Blocks_List.Add(new Version_Upgrade_Block_Data_Object(blockID, dataRead, ConvertToDataArray(blockID, dataRead)));
                #endregion End Initial special variables

                for (int i = 0; i < keysList.Count; i++)
                {
                    try
                    {
                        // Keys are parsed as decimal block ids. Non-numeric keys such as Blocks,
                        // CRC and HardwareID throw here and are skipped by the catch; those three
                        // were already read into the 0xFFFD block.
                        blockID = Convert.ToUInt16(keysList[i]);
                        dataRead = IniReadValue(INI_Path, Section_Name, keysList[i], "");
                        sectionDataObject.Data_Blocks_List.Add(new Version_Upgrade_Block_Data_Object(blockID, dataRead, ConvertToDataArray(blockID, dataRead)));
                        #region Checking min and max blocks
                        if (!firstLine)
                        {
                            sectionDataObject.Minimal_Value = blockID;
                            sectionDataObject.Maximal_Value = blockID;
                            firstLine = true;
                        }
                        else
                        {
                            if (blockID < sectionDataObject.Minimal_Value)
                                sectionDataObject.Minimal_Value = blockID;
                            if (blockID > sectionDataObject.Maximal_Value)
                                sectionDataObject.Maximal_Value = blockID;
                        }
                        #endregion Checking min and max blocks
                    }
                    catch { }
                }
                // Needs at least two distinct block ids, so a section with a single numeric key
                // returns null.
                if (sectionDataObject.Data_Blocks_List.Count > 0 && sectionDataObject.Minimal_Value != sectionDataObject.Maximal_Value)
                {
                    sectionDataObject.Section_Name = Section_Name;
                    return sectionDataObject;
                }
            }
            return null;
        }

        /// <summary>
        /// Concatenates the Blocks value, the CRC value (the 10-char buffer holds at most 9
        /// characters) and, when positive, HardwareID as four hex digits, so 300 gives "012C".
        /// Missing entries add nothing, so the result can be empty and produce a zero-length frame.
        /// </summary>
        String Prepere_Block_Information_Data(string Section_Name, string IniPath)
        {
            string dataRead = "";
            //<Start> Taking care on the special section Blocks
            int buffer_size = 5000;
            int buffer_size_crc = 10;
            StringBuilder answer = new StringBuilder(buffer_size);
            StringBuilder answer_crc = new StringBuilder(buffer_size_crc);

            if (GetPrivateProfileString(Section_Name, "Blocks", "", answer, buffer_size, IniPath) != 0)
                dataRead += answer.ToString();

            if (GetPrivateProfileString(Section_Name, "CRC", "", answer_crc, buffer_size_crc, IniPath) != 0)
                dataRead += answer_crc.ToString();

            int hardwareIDTemp;
            hardwareIDTemp = GetPrivateProfileInt(Section_Name, "HardwareID", 0, IniPath);
            if (hardwareIDTemp > 0)
                dataRead += hardwareIDTemp.ToString("X4"); //Making it HEX
            //<End>

            return dataRead;
        }
        /// <summary>
        /// Win32 INI profile functions; GetPrivateProfileString returns the number of characters
        /// copied, which is 0 when the key is missing and the default is empty.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileString(String lpAppName, String lpKeyName, String lpDefault, StringBuilder lpReturnedString, int nSize, String lpFileName);

        [DllImport("kernel32.dll")]
        private static extern bool WritePrivateProfileString(String lpAppName, String lpKeyName, String lpString, String lpFileName);

        /// <summary>
        /// The ANSI entry point fills a byte buffer with NUL-separated names ending in a double
        /// NUL.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSectionNamesA")]
        private static extern int GetPrivateProfileSectionNames(byte[] lpszReturnBuffer, int nSize, String lpFileName);

        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileInt(String lpAppName, String lpKeyName, Int32 nDefault, String lpFileName);

        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileSection(string lpAppName, byte[] lpReturnString, int nSize, string lpFileName);

        /// <summary>
        /// Sizes the buffer to the file length, which the list of names cannot exceed. It then
        /// splits on NUL and drops the empty entries left by the terminators. Returns null when no
        /// names are found or anything throws.
        /// </summary>
        List<String> Get_Sections_List(String iniFile)
        {
            try
            {
                List<String> SectionsList = new List<String>(); 
                FileInfo fi = new FileInfo(iniFile);
                long filesize = fi.Length;
                byte[] buffer = new byte[filesize];
                int bytesReturned = GetPrivateProfileSectionNames(buffer, (int)filesize, iniFile);
                string result = Encoding.Default.GetString(buffer, 0, bytesReturned);
                String[] sectionList = result.Split('\0');
                for (int i = 0; i < sectionList.Length; i++)
                {
                    if (sectionList[i] != "")
                        SectionsList.Add(sectionList[i]);
                }
                if (SectionsList.Count > 0)
                    return SectionsList;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// The section comes back as NUL-separated key=value lines; only the text before the first
        /// "=" is kept, and values are read again later through IniReadValue.
        /// </summary>
        List<String> Get_Section_Keys(String iniFile, String Section)
        {
            try
            {
                FileInfo fi = new FileInfo(iniFile);
                long filesizeINI = fi.Length;
                List<String> KeysList = new List<String>();
                byte[] AppSectionBuffer_INIFile = new byte[filesizeINI];
                int AppSectionBytesReturned_INIFile = GetPrivateProfileSection(Section, AppSectionBuffer_INIFile, (int)filesizeINI, iniFile);
                string result = Encoding.Default.GetString(AppSectionBuffer_INIFile, 0, AppSectionBytesReturned_INIFile);
                String[] keysList = result.Split('\0');
                for (int i = 0; i < keysList.Length; i++)
                {
                    if (keysList[i] != "")
                        KeysList.Add(keysList[i].Split('=')[0]);
                }
                if (KeysList.Count > 0)
                    return KeysList;

            }
            catch { }
            return null;
        }

        Boolean Check_If_File_Is_Encrypted(String Original_File_Path)
        {
            if (String.Compare(Path.GetExtension(Original_File_Path), 0, ".ncr", 0, 4, StringComparison.OrdinalIgnoreCase) == 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Decrypts the DES file as text into a fixed file name in the temp folder, overwriting any
        /// earlier copy. Returns that path, or an empty string on any failure.
        /// </summary>
        String Decrypt_File(String Original_File_Path)
        {
            try
            {
                String BackupPath = System.IO.Path.GetTempPath() + "\\" + "TempVersion.INI";
                String secretKey = "<SECRET>";

                //DECRYPTION
                DESCryptoServiceProvider desObj; //The main class

                //Assigning the password as bass for the encryption
                desObj = new DESCryptoServiceProvider();
                // Key and IV both come from the same string's ASCII bytes; DES accepts only 8
                // bytes for each, and a wrong length throws into the catch.
                desObj.Key = System.Text.Encoding.ASCII.GetBytes(secretKey);
                desObj.IV = System.Text.Encoding.ASCII.GetBytes(secretKey);

                //open the crypted file for reading...
                using FileStream fsRead = new FileStream(Original_File_Path, FileMode.Open, FileAccess.Read);
                //Create a decryptor and open as cryptstream
                ICryptoTransform desdecrypt = desObj.CreateDecryptor();
                using CryptoStream cryptostreamDecr = new CryptoStream(fsRead, desdecrypt, CryptoStreamMode.Read);
                //Open (create) the out file 
                using StreamWriter fsDecrypted = new StreamWriter(BackupPath);
                StreamReader stringRead = new StreamReader(cryptostreamDecr);
                //ACTUAL WRITE
            
                fsDecrypted.Write(stringRead.ReadToEnd());
                fsDecrypted.Flush();
                fsDecrypted.Close();
                fsRead.Close();
                cryptostreamDecr.Close();

                return BackupPath;
            }
            catch
            {
                return "";
            }
        } 
        /// <summary>
        /// Frame layout: start byte, block id (two bytes, high first), length byte, data, checksum,
        /// end byte, so the array is data length + 6. The checksum is the low byte of the sum of
        /// the id, length and data bytes. Block 0x0102 with "AABB" gives
        /// START,01,02,02,AA,BB,6A,END, since 1+2+2+170+187 = 362 and 362 % 256 = 106 = 0x6A.
        /// </summary>
        public Byte[] ConvertToDataArray(int Block, String HexData)
        {
            Byte[] ret;
            int i = 0;
            int data = 0;
            int sum = 0;
            int len = HexData.Length / 2;
            String blockHex = IntToHex(Block, 4);
            // Taking len modulo 256 keeps the length field at two hex digits, so the byte offsets
            // below stay fixed.
            String lenHex = IntToHex(len % 256, 2);
            String fullDataHex = blockHex + lenHex + HexData;
            ret = new Byte[HexData.Length / 2 + 6];
            ret[0] = APP_CONST.VERSION_UPGRADE_START_BYTE;
            // Walks len + 3 bytes: two for the id, one for the length, then the data; a character
            // that is not hex makes Convert throw.
            for (; i < len + 3; i++)
            {
                data = Convert.ToInt16(fullDataHex.Substring((i) * 2, 2), 16);
                ret[i + 1] = (Byte)data;
                sum += data;
            }
            ret[len + 4] = (Byte)(sum % 256);
            ret[len + 5] = APP_CONST.VERSION_UPGRADE_END_BYTE;
            return ret;
        }
        /// <summary>
        /// Left-pads with zeros up to Digits but never truncates longer values.
        /// </summary>
        public String IntToHex(Int32 Value, Int32 Digits)
        {
            String RetVal;

            RetVal = Value.ToString("X");
            while (RetVal.Length < Digits)
                RetVal = "0" + RetVal;
            return RetVal;
        }
        /// <summary>
        /// Reads one key into a 600-char buffer; an empty or missing value becomes a full block of
        /// 0xFF.
        /// </summary>
        String IniReadValue(String Original_File_Path, String Section, String Key, String Default)
        {
            String RetVal = "";
            StringBuilder SB = new StringBuilder(600);
            Int32 i = GetPrivateProfileString(Section, Key, Default, SB, 600, Original_File_Path);
            if (i != 0)
                RetVal = SB.ToString();
            else
                RetVal = Get_Empty_Block_Data();
            return RetVal;
        }
        /// <summary>
        /// 512 "F" characters, which become 256 bytes of 0xFF once converted.
        /// </summary>
        private String Get_Empty_Block_Data()
        {
            String lineTemp = "";
            for (int j = 0; j < 256; j++)
                lineTemp += "FF";
            return lineTemp;
        }
        #endregion Private functions handle this object
    }
}
