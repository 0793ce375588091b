/*
 * Saves a list of engine parameters and one global settings object to an INI-style text file, and
 * loads them back through the Windows profile-string API. Save builds all section lines in memory,
 * then writes them over the file. Load lists the section names first, then reads each key with a
 * fallback default. The key names and number bases in Save and Load must match. IDs, the header,
 * the filter fields and the flags are written in hex and parsed with base 16. All other fields are
 * decimal. Load counts the sections that fail to parse and goes on with the rest.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace AIS220_Device_Monitor
{
    // ### Global Settings Manger Static Class ###
    // ###########################################
    public static class Global_Settings_Manager
    {
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, System.Text.StringBuilder lpReturnedString, int nSize, string lpFileName);
        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileString")]
        private static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);
        /// <summary>
        /// The ANSI entry point fills a byte buffer rather than a string, which is why
        /// Get_Sections_Names decodes it with Encoding.Default.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSectionNamesA")]
        private static extern int GetPrivateProfileSectionNames(byte[] lpszReturnBuffer, int nSize, string lpFileName);
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileInt")]
        private static extern int GetPrivateProfileInt(string lpAppName, string lpKeyName, int nDefault, string lpFileName);
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSection")]
        private static extern int GetPrivateProfileSection(string lpAppName, byte[] lpReturnString, int nSize, string lpFileName);

        /// <summary>
        /// Static function to save list of engine parameters to device settings
        /// </summary>
        public static void Save_Application_Settings(List<CAN_Engine_Parameter_Object> Params, Device_Global_Settings_Object Global_Params, string Path)
        {
            // Create a string container.
            List<string> Data_to_Write = new List<string>();

            // For Writing Text
            using StreamWriter fS = new StreamWriter(Path);
            // StreamWriter(Path) replaces any existing file content. AutoFlush sends each
            // WriteLine to disk as soon as it is written.
            fS.AutoFlush = true;
            fS.BaseStream.Position = 0;

            // Build parameters
            for (int i = 0; i < Params.Count; i++)
            {
                // Null entries are skipped, but i still advances, so section numbers keep their
                // list positions. For example, [A, null, B] writes [PARAM 1] and [PARAM 3].
                if (Params[i] != null)
                {
                    Data_to_Write.Add("[PARAM " + (i + 1).ToString() + "]");
                    Data_to_Write.Add("PARAMETER NAME=" + Params[i].Parameter_Name);
                    // Values are written in hex with no prefix. For example, 500 becomes "1F4",
                    // which Load reads back with base 16.
                    Data_to_Write.Add("PARAMETER ID=" + Params[i].Parameter_ID.ToString("X"));
                    Data_to_Write.Add("HEADER ID=" + Params[i].Header_ID.ToString("X"));

                    Data_to_Write.Add("VALIDATION START RANGE=" + Params[i].Parameter_Valid_Start_Range.ToString());
                    Data_to_Write.Add("VALIDATION END RANGE=" + Params[i].Parameter_Valid_End_Range.ToString());
                    Data_to_Write.Add("START BIT=" + Params[i].Start_Bit.ToString());
                    Data_to_Write.Add("BIT COUNT=" + Params[i].Bit_Count.ToString());
                    Data_to_Write.Add("MULTIPLY=" + Params[i].Multiplying.ToString());
                    Data_to_Write.Add("DIVIDE=" + Params[i].Divide.ToString());
                    Data_to_Write.Add("OFFSET=" + Params[i].Offset.ToString());
                    Data_to_Write.Add("FILTER MASK=" + Params[i].Filter_Mask.ToString("X"));
                    Data_to_Write.Add("FILTER VALUE=" + Params[i].Filter_Value.ToString("X"));
                    Data_to_Write.Add("FLAGS=" + Params[i].Parameter_Flags.ToString("X"));
                    Data_to_Write.Add("TRIGGER ACTIVE VALUE=" + Params[i].Trigger_Active_Value.ToString());
                    // The "\n" plus WriteLine's own line break leaves a blank line between
                    // sections.
                    Data_to_Write.Add("\n");
                }
            }
            // Build parameters...
            if (Global_Params != null)
            {
                // Load finds this section by the substring "GLOBAL SETTINGS". The name holds no
                // "PARAM", so it is not taken by the parameter branch that Load checks first.
                Data_to_Write.Add("[GLOBAL SETTINGS]");
                // Every global value is written in decimal, matching the base-10 parsing in Load.
                Data_to_Write.Add("GLOBAL SETTINGS BITMASK=" + Global_Params.Global_Settings_BitMask.ToString());
                Data_to_Write.Add("CONFIGURATION ID=" + Global_Params.Configuration_ID.ToString());
                Data_to_Write.Add("PERIODIC REPORT IGNITION ON GLOBAL TIME=" + Global_Params.Periodic_Report_Ignition_On_Global_Time.ToString());
                Data_to_Write.Add("PERIODIC REPORT IGNITION OFF GLOBAL TIME=" + Global_Params.Periodic_Report_Ignition_Off_Global_Time.ToString());
                Data_to_Write.Add("DELAY TIME BEFORE RESET PARAMETERS AND RULES=" + Global_Params.Delay_Time_Before_Reset_Parameters_And_Rules.ToString());
                Data_to_Write.Add("DEBOUNCE TIME FOR IGNITION ON=" + Global_Params.Debounce_Time_For_Ignition_On.ToString());
                Data_to_Write.Add("DEBOUNCE TIME FOR IGNITION OFF=" + Global_Params.Debounce_Time_For_Ignition_Off.ToString());
                Data_to_Write.Add("CLASSICAL CAN BAUDRATE=" + Global_Params.Classical_CAN_Baud_Rate.ToString());
                Data_to_Write.Add("FD CAN BAUDRATE=" + Global_Params.FD_CAN_Baud_Rate.ToString());
            }

            // Copy the string list to settings file.
            for (int i = 0; i < Data_to_Write.Count; i++)
            {
                fS.WriteLine(Data_to_Write[i]);
            }
            // Close File...
            fS.Close();
        }
        /// <summary>
        /// Static function to load list of engine parameters from device settings
        /// </summary>
        public static int Load_Application_Settings(ref List<CAN_Engine_Parameter_Object> Params, ref Device_Global_Settings_Object Global_Params, string Path)
        {

            // Parameters loading...
            // Load all sections headers to list
            List<string> Names = Get_Sections_Names(Path);
            
            // Count invalid data events...
            int Load_Error = 0;

            // Each section has its own try block. A bad value makes Load skip that section and go
            // on. A half-filled parameter is never added, because Params.Add comes after all the
            // conversions.
            for (int i = 0; i < Names.Count; i++)
            {
                try
                {
                    // The match is a case-sensitive substring test. New parameters are appended to
                    // the caller's list, which is not cleared, in file order rather than by
                    // section number.
                    if (Names[i].Contains("PARAM"))
                    {
                        // Add a new parameter with default init. values
                        CAN_Engine_Parameter_Object Cur_Param = new CAN_Engine_Parameter_Object();

                        // Read all data from parameters section. for any parameters that didn't found insert default parameter.
                        Cur_Param.Parameter_Name = Get_Parameter_As_String(Names[i], "PARAMETER NAME", "Unknown Parameter", Path);
                        // A non-hex string throws FormatException. A value too large for the
                        // target type throws OverflowException. Either one counts the whole
                        // section as failed.
                        Cur_Param.Parameter_ID = Convert.ToUInt16(Get_Parameter_As_String(Names[i], "PARAMETER ID", "0", Path), 16);
                        Cur_Param.Header_ID = Convert.ToUInt32(Get_Parameter_As_String(Names[i], "HEADER ID", "0", Path), 16);
                        // Signed decimal fields accept negative text such as "-40".
                        Cur_Param.Parameter_Valid_Start_Range = Convert.ToInt32(Get_Parameter_As_String(Names[i], "VALIDATION START RANGE", "0", Path));
                        Cur_Param.Parameter_Valid_End_Range = Convert.ToInt32(Get_Parameter_As_String(Names[i], "VALIDATION END RANGE", "0", Path));
                        Cur_Param.Start_Bit = Convert.ToUInt16(Get_Parameter_As_String(Names[i], "START BIT", "0", Path));
                        // Convert.ToByte rejects anything above 255, so a bit count of 300 fails
                        // the section.
                        Cur_Param.Bit_Count = Convert.ToByte(Get_Parameter_As_String(Names[i], "BIT COUNT", "0", Path));
                        // A missing multiply or divide key gives 1 instead of 0.
                        Cur_Param.Multiplying = Convert.ToUInt32(Get_Parameter_As_String(Names[i], "MULTIPLY", "1", Path));
                        Cur_Param.Divide = Convert.ToUInt32(Get_Parameter_As_String(Names[i], "DIVIDE", "1", Path));
                        Cur_Param.Offset = Convert.ToInt32(Get_Parameter_As_String(Names[i], "OFFSET", "0", Path));
                        Cur_Param.Filter_Mask = Convert.ToUInt16(Get_Parameter_As_String(Names[i], "FILTER MASK", "0", Path), 16);
                        Cur_Param.Filter_Value = Convert.ToUInt16(Get_Parameter_As_String(Names[i], "FILTER VALUE", "0", Path), 16);
                        Cur_Param.Parameter_Flags = Convert.ToByte(Get_Parameter_As_String(Names[i], "FLAGS", "0", Path), 16);
                        Cur_Param.Trigger_Active_Value = Convert.ToInt32(Get_Parameter_As_String(Names[i], "TRIGGER ACTIVE VALUE", "0", Path));

                        // Add parameter to list...
                        Params.Add(Cur_Param);
                    }
                    else if (Names[i].Contains("GLOBAL SETTINGS"))
                    {
                        // With a null Global_Params the section is skipped and is not counted as
                        // an error.
                        if (Global_Params != null)
                        {
                            // A missing global key takes its APP_CONST.Global_Settings_Default_Value__
                            // value.
                            Global_Params.Global_Settings_BitMask = Convert.ToUInt32(Get_Parameter_As_String(Names[i], "GLOBAL SETTINGS BITMASK", APP_CONST.Global_Settings_Default_Value__Global_Settings_BitMask.ToString(), Path));
                            Global_Params.Configuration_ID = Convert.ToUInt16(Get_Parameter_As_String(Names[i], "CONFIGURATION ID", APP_CONST.Global_Settings_Default_Value__Configuration_ID.ToString(), Path));
                            Global_Params.Periodic_Report_Ignition_On_Global_Time = Convert.ToUInt16(Get_Parameter_As_String(Names[i], "PERIODIC REPORT IGNITION ON GLOBAL TIME", APP_CONST.Global_Settings_Default_Value__Periodic_Report_Ignition_On_Global_Time.ToString(), Path));
                            Global_Params.Periodic_Report_Ignition_Off_Global_Time = Convert.ToUInt16(Get_Parameter_As_String(Names[i], "PERIODIC REPORT IGNITION OFF GLOBAL TIME", APP_CONST.Global_Settings_Default_Value__Periodic_Report_Ignition_Off_Global_Time.ToString(), Path));
                            Global_Params.Delay_Time_Before_Reset_Parameters_And_Rules = Convert.ToUInt16(Get_Parameter_As_String(Names[i], "DELAY TIME BEFORE RESET PARAMETERS AND RULES", APP_CONST.Global_Settings_Default_Value__Delay_Time_Before_Reset_Parameters_And_Rules.ToString(), Path));
                            Global_Params.Debounce_Time_For_Ignition_On = Convert.ToByte(Get_Parameter_As_String(Names[i], "DEBOUNCE TIME FOR IGNITION ON", APP_CONST.Global_Settings_Default_Value__Debounce_Time_For_Ignition_On.ToString(), Path));
                            Global_Params.Debounce_Time_For_Ignition_Off = Convert.ToByte(Get_Parameter_As_String(Names[i], "DEBOUNCE TIME FOR IGNITION OFF", APP_CONST.Global_Settings_Default_Value__Debounce_Time_For_Ignition_Off.ToString(), Path));
                            // Both baud-rate values must fit in a byte (0..255), or the global
                            // section fails.
                            Global_Params.Classical_CAN_Baud_Rate = Convert.ToByte(Get_Parameter_As_String(Names[i], "CLASSICAL CAN BAUDRATE", APP_CONST.Global_Settings_Default_Value__Classical_CAN_Baud_Rate.ToString(), Path));
                            Global_Params.FD_CAN_Baud_Rate = Convert.ToByte(Get_Parameter_As_String(Names[i], "FD CAN BAUDRATE", APP_CONST.Global_Settings_Default_Value__FD_CAN_Baud_Rate.ToString(), Path));
                        }

                    }
                }
                catch(Exception)
                {
                    // The count is per failed section, not per bad key.
                    Load_Error++;
                }
            }
            // return load error count so user can see parameters that did'n succseed to load..
            return Load_Error;
        }

        // Static needed functions
        private static string Get_Parameter_As_String(string Section, string Key, string Default, string Path)
        {
            // The buffer holds 1000 characters, so longer values come back cut short by the API.
            int Data_Size = 1000;
            StringBuilder returnedstring = new StringBuilder(Data_Size);
            string Answer = Default;
            // The API returns the number of characters copied. A zero count, such as from a key
            // with an empty value, falls back to Default.
            if (GetPrivateProfileString(Section, Key, Default, returnedstring, Data_Size, Path) != 0)
                Answer = returnedstring.ToString();
            return Answer;
        }
		
        private static List<string> Get_Sections_Names(string Path)
        {
            // Section names beyond the 100000-byte buffer are cut off by the API.
            int Data_Size = 100000;
            Byte[] Read_Data_Buffer = new Byte[Data_Size];
            List<string> Sections_Names = new List<string>();

            int bytesReturned = GetPrivateProfileSectionNames(Read_Data_Buffer, Data_Size, Path);

            // The buffer holds each name followed by '\0'. For example, "PARAM 1\0GLOBAL
            // SETTINGS\0" splits into two names and a final empty string.
            string[] Sections = System.Text.Encoding.Default.GetString(Read_Data_Buffer, 0, bytesReturned).Split('\0');

            // Stopping one short drops that trailing empty element. A file with no sections yields
            // [""] and an empty list.
            for (int i = 0; i < Sections.Length - 1; i++)
            {
                Sections_Names.Add(Sections[i]);
            }
            return Sections_Names;
        }
    }

}
