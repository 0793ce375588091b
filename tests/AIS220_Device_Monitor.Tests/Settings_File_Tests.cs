/*
 * Round-trip tests for the settings and version files. The first test saves fourteen engine
 * parameters and the global settings to a temporary INI file. It loads them back and compares
 * their binary forms, then corrupts one parameter ID and checks that loading reports exactly one
 * error. The other tests write a two-section version file, in plain form and then DES-encrypted.
 * They check that Version_Upgrade_Manager lists its sections and frames each block for sending.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace AIS220_Device_Monitor.Tests
{
    public class Settings_File_Tests
    {
        /// <summary>
        /// The GUID in "N" form is 32 hex digits with no dashes, so parallel tests never share a
        /// file.
        /// </summary>
        private static string Temp_File(string Extension) => Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + Extension);

        [Fact]
        public void Saved_Settings_Load_Back_And_A_Bad_Value_Counts_One_Error()
        {
            List<CAN_Engine_Parameter_Object> Params = new List<CAN_Engine_Parameter_Object>();
            // Each Id gives a different Parameter_ID, name and Header_ID, so a mix-up in order or
            // a dropped entry fails the per-index checks below.
            for (ushort Id = 1; Id <= 14; Id++)
            {
                Params.Add(new CAN_Engine_Parameter_Object
                {
                    Parameter_ID = Id, Parameter_Name = "Param " + Id, Header_ID = 0x18FEF100u + Id, Parameter_Valid_Start_Range = -5,
                    Parameter_Valid_End_Range = 250, Start_Bit = 8, Bit_Count = 16, Multiplying = 1, Divide = 8, Offset = -40,
                    Filter_Mask = 0x7FF, Filter_Value = 0x1A0, Parameter_Flags = 0xA0, Trigger_Active_Value = 3
                });
            }
            Device_Global_Settings_Object Globals = new Device_Global_Settings_Object
            {
                Global_Settings_BitMask = 5, Configuration_ID = 321, Periodic_Report_Ignition_On_Global_Time = 60,
                Periodic_Report_Ignition_Off_Global_Time = 600, Delay_Time_Before_Reset_Parameters_And_Rules = 30,
                Debounce_Time_For_Ignition_On = 2, Debounce_Time_For_Ignition_Off = 3, Classical_CAN_Baud_Rate = 8, FD_CAN_Baud_Rate = 2
            };
            string File_Name = Temp_File(".ini");
            Global_Settings_Manager.Save_Application_Settings(Params, Globals, File_Name);

            List<CAN_Engine_Parameter_Object> Loaded = new List<CAN_Engine_Parameter_Object>();
            Device_Global_Settings_Object Loaded_Globals = new Device_Global_Settings_Object();
            // The return value is the error count, and the ref lists are filled in place. Zero
            // means every entry parsed.
            Assert.Equal(0, Global_Settings_Manager.Load_Application_Settings(ref Loaded, ref Loaded_Globals, File_Name));
            Assert.Equal(14, Loaded.Count);
            for (int I = 0; I < 14; I++)
            {
                // Comparing binary strings covers every numeric field at once, and the name is
                // compared separately.
                Assert.Equal(Params[I].Get_Parameter_As_Binary_String(false), Loaded[I].Get_Parameter_As_Binary_String(false));
                Assert.Equal(Params[I].Parameter_Name, Loaded[I].Parameter_Name);
            }
            Assert.Equal(Globals.Get_Params_As_Binary_List(), Loaded_Globals.Get_Params_As_Binary_List());

            // One parameter with a value that is not a number: the rest still load.
            File.WriteAllText(File_Name, File.ReadAllText(File_Name).Replace("PARAMETER ID=3\n", "PARAMETER ID=XYZ\n"));
            Loaded.Clear();
            // Only the entry with Parameter_ID 3 is rejected, so 13 remain and the count is 1.
            Assert.Equal(1, Global_Settings_Manager.Load_Application_Settings(ref Loaded, ref Loaded_Globals, File_Name));
            Assert.Equal(13, Loaded.Count);
            Assert.DoesNotContain(Loaded, P => P.Parameter_ID == 3);
            File.Delete(File_Name);
        }

        /// <summary>
        /// Each section holds a hex Blocks count, a CRC, a HardwareID and numbered hex data blocks.
        /// V1.01 holds blocks 0 to 2 and V1.02 holds blocks 0 and 1.
        /// </summary>
        private const string Two_Versions =
            "[V1.01]\nBlocks=0003\nCRC=ABCD\nHardwareID=2\n0=0102\n1=A0A1A2\n2=FF\n\n" +
            "[V1.02]\nBlocks=0002\nCRC=1234\nHardwareID=2\n0=11\n1=22\n";

        [Fact]
        public void Version_File_Lists_Its_Sections_And_Frames_Its_Blocks()
        {
            string File_Name = Temp_File(".ini");
            File.WriteAllText(File_Name, Two_Versions);
            Version_Upgrade_Manager Manager = new Version_Upgrade_Manager(File_Name);

            Assert.True(Manager.Is_File_Valid);
            Assert.Equal(new[] { "V1.01", "V1.02" }, Manager.Get_Sections_Names_List());
            Assert.Equal(0, Manager.Sections_Data_List[0].Minimal_Value);
            // Block keys 0, 1 and 2 in V1.01 give the range 0 to 2.
            Assert.Equal(2, Manager.Sections_Data_List[0].Maximal_Value);

            // '{', block, length, data, byte sum of block, length and data, '}'
            Assert.Equal(new byte[] { 0x7B, 0x00, 0x01, 0x03, 0xA0, 0xA1, 0xA2, 0xE7, 0x7D }, Manager.Get_Block_Data(1, "V1.01"));
            // Block 0xFFFD carries the section header: Blocks 0003, CRC ABCD and HardwareID 0002,
            // six bytes in all. Its sum is FF+FD+06+00+03+AB+CD+00+02 = 0x37F, so the low byte
            // 0x7F is sent. For block 1 the sum is 00+01+03+A0+A1+A2 = 0x1E7, which gives E7.
            Assert.Equal(new byte[] { 0x7B, 0xFF, 0xFD, 0x06, 0x00, 0x03, 0xAB, 0xCD, 0x00, 0x02, 0x7F, 0x7D }, Manager.Get_Block_Data(0xFFFD, "V1.01"));

            // A block the file does not hold is sent as 256 bytes of FF, its length byte 0.
            byte[] Empty = Manager.Get_Block_Data(9, "V1.01");
            // 262 = '{' + two block bytes + length + 256 data bytes + sum + '}'.
            Assert.Equal(262, Empty.Length);
            Assert.Equal(new byte[] { 0x7B, 0x00, 0x09, 0x00 }, Empty.Take(4).ToArray());
            Assert.All(Empty.Skip(4).Take(256), B => Assert.Equal(0xFF, B));

            // A section whose blocks do not span a range is not a version.
            File.WriteAllText(File_Name, "[Broken]\nBlocks=0001\n0=0102\n");
            // This section has only block 0 and no CRC or HardwareID lines, and the manager
            // rejects the file.
            Assert.False(new Version_Upgrade_Manager(File_Name).Is_File_Valid);
            File.Delete(File_Name);
        }

        [Fact]
        public void Encrypted_Version_File_Opens_Like_The_Plain_One()
        {
            string File_Name = Temp_File(".ncr");
            byte[] Key = Encoding.ASCII.GetBytes("<SECRET>");
            // The same bytes serve as both key and IV. The file opens only if the manager decrypts
            // with matching ones.
            using (DESCryptoServiceProvider Des = new DESCryptoServiceProvider { Key = Key, IV = Key })
            using (FileStream Out = File.Create(File_Name))
            using (CryptoStream Crypt = new CryptoStream(Out, Des.CreateEncryptor(), CryptoStreamMode.Write))
            {
                byte[] Plain = Encoding.ASCII.GetBytes(Two_Versions);
                Crypt.Write(Plain, 0, Plain.Length);
            }

            Version_Upgrade_Manager Manager = new Version_Upgrade_Manager(File_Name);
            Assert.True(Manager.Is_File_Valid);
            Assert.Equal(new[] { "V1.01", "V1.02" }, Manager.Get_Sections_Names_List());
            // Sum 00+00+01+11 = 0x12, the same framing as the plain file.
            Assert.Equal(new byte[] { 0x7B, 0x00, 0x00, 0x01, 0x11, 0x12, 0x7D }, Manager.Get_Block_Data(0, "V1.02"));
            File.Delete(File_Name);
        }
    }
}
