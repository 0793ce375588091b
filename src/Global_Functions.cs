/*
 * Shared static helpers for the rest of the program. They pack integers into byte lists high byte
 * first and read them back with bounds-checked getters that advance a position. They also convert
 * between bytes, hex text and strings, pull the leading message number from a received payload,
 * and build a checked CAN parameter object from a grid row. Finally they map report and trigger
 * codes to names and theme colours, and write and read the device logger file as a byte array.
 * None keeps state between calls; beyond their arguments they read only the theme flag and the
 * clock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace AIS220_Device_Monitor
{ 
    public class Global_Functions
    {
        public static void Fill_Byte_To_List(ref List<byte> Data_List, byte Value)
        {
            Data_List.Add(Value);
        }

        /// <summary>
        /// Writes the high byte first: 0x1234 becomes 12 34.
        /// </summary>
        public static void Fill_Word_To_List(ref List<byte> Data_List, UInt16 Value)
        {
            Data_List.Add((byte)((Value >> 8) & 0xFF));
            Data_List.Add((byte)(Value & 0xFF));
        }

        /// <summary>
        /// Same layout for signed values. The mask keeps eight bits after the sign-extending shift,
        /// so -2 becomes FF FE.
        /// </summary>
        public static void Fill_SWord_To_List(ref List<byte> Data_List, Int16 Value)
        {
            Data_List.Add((byte)((Value >> 8) & 0xFF));
            Data_List.Add((byte)(Value & 0xFF));
        }

        /// <summary>
        /// Writes four bytes, most significant first: 0x01020304 becomes 01 02 03 04.
        /// </summary>
        public static void Fill_Long_To_List(ref List<byte> Data_List, UInt32 Value)
        {
            Data_List.Add((byte)((Value >> 24) & 0xFF));
            Data_List.Add((byte)((Value >> 16) & 0xFF));
            Data_List.Add((byte)((Value >> 8) & 0xFF));
            Data_List.Add((byte)(Value & 0xFF));
        }

        /// <summary>
        /// Signed version of the same layout: -1 becomes FF FF FF FF and -2 becomes FF FF FF FE.
        /// </summary>
        public static void Fill_SLong_To_List(ref List<byte> Data_List, int Value)
        {
            Data_List.Add((byte)((Value >> 24) & 0xFF));
            Data_List.Add((byte)((Value >> 16) & 0xFF));
            Data_List.Add((byte)((Value >> 8) & 0xFF));
            Data_List.Add((byte)(Value & 0xFF));
        }




        /// <summary>
        /// Each typed getter calls Get_Data_From_List and narrows its result. Start_Pos moves past
        /// the bytes only when all of them were present.
        /// </summary>
        public static byte Get_BYTE(List<byte> Data_List, ref int Start_Pos, byte Default_Value = 0)
        {
            return (byte)Get_Data_From_List(Data_List, ref Start_Pos, 1, Default_Value);
        }

        /// <summary>
        /// The narrowing is unchecked, so byte 0xFE reads as -2. The default is widened to uint and
        /// narrowed back, so a negative default survives the round trip.
        /// </summary>
        public static sbyte Get_SBYTE(List<byte> Data_List, ref int Start_Pos, sbyte Default_Value = 0)
        {
            return (sbyte)Get_Data_From_List(Data_List, ref Start_Pos, 1, (uint)Default_Value);
        }


        public static UInt16 Get_UINT16(List<byte> Data_List, ref int Start_Pos, ushort Default_Value = 0)
        {
            return (UInt16)Get_Data_From_List(Data_List, ref Start_Pos, 2, Default_Value);
        }

        /// <summary>
        /// Works like Get_SBYTE over two bytes: FF FE reads as -2.
        /// </summary>
        public static Int16 Get_INT16(List<byte> Data_List, ref int Start_Pos, short Default_Value = 0)
        {
            return (Int16)Get_Data_From_List(Data_List, ref Start_Pos, 2, (uint)Default_Value);
        }


        public static UInt32 Get_UINT32(List<byte> Data_List, ref int Start_Pos, uint Default_Value = 0)
        {
            return (UInt32)Get_Data_From_List(Data_List, ref Start_Pos, 4, Default_Value);
        }

        public static Int32 Get_INT32(List<byte> Data_List, ref int Start_Pos, int Default_Value = 0)
        {
            return (Int32)Get_Data_From_List(Data_List, ref Start_Pos, 4, (uint)Default_Value);
        }



        /// <summary>
        /// Builds the value high byte first, shifting left eight bits per byte. Example: for list
        /// 12 34 56, Start_Pos 1 and two bytes give 0x3456 and move Start_Pos to 3. Start_Pos 2
        /// with two bytes needs index 3, which is out of range, so Default_Value is returned and
        /// Start_Pos stays 2. With more than four bytes, the earliest ones are shifted out of the
        /// 32-bit result.
        /// </summary>
        public static UInt32 Get_Data_From_List(List<byte> Data_List, ref int Start_Pos, int Total_Data_Bytes, UInt32 Default_Value)
        {
            int End_Pos = Start_Pos + Total_Data_Bytes - 1;
            if(Data_List != null && End_Pos < Data_List.Count)
            {
                UInt32 Return_Value = 0;

                while(Total_Data_Bytes > 0)
                {
                    Return_Value <<= 8;
                    Return_Value |= (uint)Data_List[Start_Pos++];
                    Total_Data_Bytes--;
                }

                return Return_Value;
            }

            return Default_Value;
        }

        /// <summary>
        /// Unlike the numeric getters, Start_Pos is passed by value and is not advanced. Each byte
        /// becomes the char with the same code, so no text encoding is applied. A range past the
        /// end returns an empty string.
        /// </summary>
        public static string Get_Next_String_Data(List<byte> Data_List, int Start_Pos, int Total_Data_Bytes)
        {
            int End_Pos = Start_Pos + Total_Data_Bytes - 1;
            if (Data_List != null && End_Pos < Data_List.Count)
            {
                string Return_String = "";

                for(int Index = 0; Index < Total_Data_Bytes; Index++)
                {
                    Return_String += Convert.ToChar(Data_List[Start_Pos + Index]).ToString();
                }

                return Return_String;
            }

            return "";  // Default Value
        }


        /// <summary>
        /// Writes two uppercase digits per byte with no separator: bytes 0A FF become "0AFF". A
        /// null or empty list gives an empty string.
        /// </summary>
        public static string Get_Data_List_As_Hex_String(List<byte> Data_List)
        {
            string Return_String = "";
            if(Data_List != null && Data_List.Count > 0)
            {
                for(int Counter = 0; Counter < Data_List.Count; Counter++)
                {
                    Return_String += Data_List[Counter].ToString("X2");
                }
            }

            return Return_String;
        }

        /// <summary>
        /// Important!: Function For ENET3 Command Responses
        /// Returns Numerical Number Before The First ',' Value. Most Times Returns 
        /// The Command ID Of The Message Recieved From The Device.
        /// IF NO ',' FOUND, OR NUMERIC VALUES NOT FOUND, RETURNS -1
        /// </summary>
        /// <param name="Incoming_Data_Buffer"></param>
        /// <returns></returns>
        public static int Get_Message_Type_From_Data_Buffer(List<byte> Incoming_Data_Buffer)
        {
            string Value_String = "";
            bool Is_Found_First_Delim_Char = false;

            // Only digit characters are collected, so other characters before the comma are
            // skipped: "A1B2,..." yields 12. A value above 65535 overflows ToUInt16 and returns
            // -1. So does an empty digit string, as from a payload like ",1". A null list throws.
            for(int Index = 0; Index < Incoming_Data_Buffer.Count && !Is_Found_First_Delim_Char; Index++)
            {
                if(Incoming_Data_Buffer[Index] ==  ',')
                {
                    Is_Found_First_Delim_Char = true;

                    try
                    {
                        return Convert.ToUInt16(Value_String);
                    }
                    catch
                    {
                        return -1;
                    }
                }

                if(Incoming_Data_Buffer[Index] >= '0' && Incoming_Data_Buffer[Index] <= '9')
                {
                    Value_String += Convert.ToChar(Incoming_Data_Buffer[Index]).ToString();
                }
            }

            return -1;
        }


        /// <summary>
        /// This Function Removes The Non Numeric Characters From The End Of The Port Name.
        /// Returns An Empty String If No Number Is Found In The Port Name.
        /// </summary>
        /// <param name="Original_Port_Name"></param>
        /// <returns></returns>
        public static string Get_Fixed_Port_Name(string Original_Port_Name)
        {
            try
            {
                // Walks back from the last character, deleting one non-digit per step until it
                // meets a digit. For example, "COM7:" loses the colon and returns "COM7". The loop
                // stops above index 0, so the first character is never tested. A null name lands
                // in the catch and returns empty.
                for(int Index = Original_Port_Name.Length - 1; Index > 0; Index--)
                {
                    if(Original_Port_Name[Index] >= '0' && Original_Port_Name[Index] <= '9')
                    {
                        return Original_Port_Name;
                    }
                    else
                    {
                        Original_Port_Name = Original_Port_Name.Remove(Index, 1);
                    }
                }
            }
            catch
            {
                // No Code Here
            }

            return "";
        }


        /// <summary>
        /// Each cell is parsed in its own try, so one bad cell does not stop the rest. Every
        /// failure only increments Failures, and Is_Valid is true only when none occurred. The
        /// partly filled object is returned in every case.
        /// </summary>
        public static CAN_Engine_Parameter_Object Get_Parameter_From_Row(DataGridViewRow Row)
        {
            CAN_Engine_Parameter_Object Result = new CAN_Engine_Parameter_Object();
            int Failures = 0;

            byte Evaluate_Valid_Flags = 0;
            byte FMS_Flag = 0;
            byte Little_End_Flag = 0;
            byte Is_Signed_Flag = 0;
            byte Reset_On_Ignition_Changes_Flag = 0;

            try
            {


                // Four flag columns packed into the high nibble: FMS 0x80, little endian 0x40,
                // signed 0x20, reset on ignition changes 0x10. For example, FMS plus signed gives
                // 0xA0.
                try { FMS_Flag = Convert.ToByte(Row.Cells[APP_CONST.FMS_COL].Value); } catch { Failures++; }
                try { Little_End_Flag = Convert.ToByte(Row.Cells[APP_CONST.LITTLE_END_COL].Value); } catch { Failures++; }
                try { Is_Signed_Flag = Convert.ToByte(Row.Cells[APP_CONST.IS_SIGNED_COL].Value); } catch { Failures++; }
                try { Reset_On_Ignition_Changes_Flag = Convert.ToByte(Row.Cells[APP_CONST.IS_RESET_ON_IGNITION_CHANGES_COL].Value); } catch { Failures++; }


                if (FMS_Flag != 0) { Evaluate_Valid_Flags |= 0x80; }
                if (Little_End_Flag != 0) { Evaluate_Valid_Flags |= 0x40; }
                if (Is_Signed_Flag != 0) { Evaluate_Valid_Flags |= 0x20; }
                if (Reset_On_Ignition_Changes_Flag != 0) { Evaluate_Valid_Flags |= 0x10; }





                // Text cells are cast to string, so a cell holding another type throws and counts
                // as a failure. A null cell converts to 0 instead. Parameter ID, header ID, filter
                // mask and filter value are read as hexadecimal; the other fields are read as
                // decimal.
                try { Result.Parameter_Name = (string)Row.Cells[APP_CONST.PARAM_NAME_COL].Value; } catch { Failures++; }
                try { Result.Parameter_ID = Convert.ToUInt16((string)Row.Cells[APP_CONST.PARAM_ID_COL].Value, 16); } catch { Failures++; }
                try { Result.Header_ID = Convert.ToUInt32((string)Row.Cells[APP_CONST.HEADER_ID_COL].Value, 16); } catch { Failures++; }

                try { Result.Parameter_Valid_Start_Range = Convert.ToInt32((string)Row.Cells[APP_CONST.PARAMETER_VALID_START_RANGE_COL].Value); } catch { Failures++; }
                try { Result.Parameter_Valid_End_Range = Convert.ToInt32((string)Row.Cells[APP_CONST.PARAMETER_VALID_END_RANGE_COL].Value); } catch { Failures++; }

                try { Result.Start_Bit = Convert.ToUInt16((string)Row.Cells[APP_CONST.START_BIT_COL].Value); } catch { Failures++; }
                try { Result.Bit_Count = Convert.ToByte((string)Row.Cells[APP_CONST.BIT_COUNT_COL].Value); } catch { Failures++; }
                try { Result.Multiplying = Convert.ToUInt32((string)Row.Cells[APP_CONST.MULTIPLY_COL].Value); } catch { Failures++; }
                try { Result.Divide = Convert.ToUInt32((string)Row.Cells[APP_CONST.DIVIDE_COL].Value); } catch { Failures++; }

                try { Result.Offset = Convert.ToInt32((string)Row.Cells[APP_CONST.OFFSET_COL].Value); } catch { Failures++; }

                try { Result.Filter_Mask = Convert.ToUInt16((string)Row.Cells[APP_CONST.FILTER_MASK_COL].Value, 16); } catch { Failures++; }
                try { Result.Filter_Value = Convert.ToUInt16((string)Row.Cells[APP_CONST.FILTER_VALUE_COL].Value, 16); } catch { Failures++; }

                try { Result.Trigger_Active_Value = Convert.ToInt32((string)Row.Cells[APP_CONST.TRIGGER_ACTIVE_VALUE_COL].Value); } catch { Failures++; }

                try { Result.Parameter_Flags = Evaluate_Valid_Flags; } catch { Failures++; }


                // The final rule requires a name, a non-zero ID, header, bit count, multiplier and
                // divisor, Start_Bit below 512, and Bit_Count from 1 to 32. Zero in the range,
                // offset, filter or trigger fields still passes.
                if (Result.Parameter_Name == "" || Result.Parameter_Name == null ||
                    Result.Parameter_ID == 0 ||
                    Result.Header_ID == 0 ||
                    Result.Bit_Count == 0 ||
                    Result.Start_Bit >= 512 || Result.Bit_Count > 32 ||
                    Result.Multiplying == 0 || Result.Divide == 0)
                {
                    Failures++;
                }

            }
            catch
            {
                Failures++;
            }

            if (Failures > 0)
            {
                Result.Is_Valid = false;
            }
            else
            {
                Result.Is_Valid = true;
            }

            return Result;
        }


        /// <summary>
        /// This Function Uses EDR Trigger Types Enum
        /// </summary>
        /// <param name="Trigger_Type"></param>
        /// <returns></returns>
        public static string Get_EDR_Trigger_Type_Description(byte Trigger_Type)
        {
            // A byte that matches none of the listed members, say N, gives "Unknown (N)".
            switch((EDR_Triggers_Types_Enum)Trigger_Type)
            {
                case EDR_Triggers_Types_Enum.EDR_TRIGGER_NONE:                   return "None";
                case EDR_Triggers_Types_Enum.EDR_TRIGGER_SUDDEN_DECELERATION:    return "Sudden Deceleration";
                case EDR_Triggers_Types_Enum.EDR_TRIGGER_LAST_STOP:              return "Last Stop";
                case EDR_Triggers_Types_Enum.EDR_TRIGGER_ABS_INTERVENTION:       return "ABS Intervention";
                case EDR_Triggers_Types_Enum.EDR_TRIGGER_AEB_INTERVENTION:       return "AEB Intervention";
                case EDR_Triggers_Types_Enum.EDR_TRIGGER_STABILITY_INTERVENTION: return "Stability Intervention";
                case EDR_Triggers_Types_Enum.EDR_TRIGGER_SRS_DEPLOYMENT:         return "SRS / Airbag Deployment";
            }

            return "Unknown (" + Trigger_Type.ToString() + ")";
        }


        public static string Get_Parameter_Report_Type_Name(int Message_Type)
        {
            // Message_Type is matched against the APP_CONST event codes; any other value gets the
            // generic name.
            switch(Message_Type)
            {
                case APP_CONST.EVENT_CAN_ENGINE_PARAMETERS_VALUES_PERIOD_REPORT_MESSAGE: return "Periodic Report";
                case APP_CONST.EVENT_CAN_ENGINE_PARAMETERS_VALUES_AFTER_RULE_REPORT_MESSAGE: return "Rule Report";
                case APP_CONST.EVENT_CAN_ENGINE_PARAMETERS_VALUES_AFTER_IGNITION_OFF_REPORT_MESSAGE: return "Ignition Off Report";
                case APP_CONST.EVENT_CAN_ENGINE_PARAMETERS_VALUES_AFTER_FAULT_CODE_OCCURES_REPORT_MESSAGE: return "Fault Code Report";
                case APP_CONST.EVENT_CANBUS_WAKEUP_EVENT: return "CAN WakeUp Event";
                case APP_CONST.EVENT_CANBUS_GO_BACK_TO_SLEEP_EVENT: return "CAN Go Back To Sleep Event";
                case APP_CONST.EVENT_CANBUS_DISCONNECTION_EVENT: return "CAN Disconnection Event ";
            }

            return "Unknown Parameter Report Type";
        }


        /// <summary>
        /// The dark theme returns bright colours with white as the fallback. The light theme
        /// returns darker RGB colours with grey 60,60,60 as the fallback. Both branches list the
        /// same message types, so each of them has one colour per theme.
        /// </summary>
        public static Color Get_Parameter_Row_Color_According_To_Message_Type(int Message_Type)
        {
            if (App_Theme_Colors_Manager.Is_Dark_Theme)
            {
                switch (Message_Type)
                {
                    case APP_CONST.EVENT_CAN_ENGINE_PARAMETERS_VALUES_PERIOD_REPORT_MESSAGE: return Color.Yellow;
                    case APP_CONST.EVENT_CAN_ENGINE_PARAMETERS_VALUES_AFTER_RULE_REPORT_MESSAGE: return Color.GreenYellow;
                    case APP_CONST.EVENT_CAN_ENGINE_PARAMETERS_VALUES_AFTER_IGNITION_OFF_REPORT_MESSAGE: return Color.Orange;
                    case APP_CONST.EVENT_CAN_ENGINE_PARAMETERS_VALUES_AFTER_FAULT_CODE_OCCURES_REPORT_MESSAGE: return Color.DeepSkyBlue;
                    case APP_CONST.EVENT_CANBUS_WAKEUP_EVENT: return Color.BlanchedAlmond;
                    case APP_CONST.EVENT_CANBUS_GO_BACK_TO_SLEEP_EVENT: return Color.Chartreuse;
                    case APP_CONST.EVENT_CANBUS_DISCONNECTION_EVENT: return Color.Cornsilk;
                }
                return Color.White;
            }
            switch (Message_Type)
            {
                // Light-theme: use deeper/darker versions on white for contrast
                case APP_CONST.EVENT_CAN_ENGINE_PARAMETERS_VALUES_PERIOD_REPORT_MESSAGE: return Color.FromArgb(180, 130, 0);   // dark amber
                case APP_CONST.EVENT_CAN_ENGINE_PARAMETERS_VALUES_AFTER_RULE_REPORT_MESSAGE: return Color.FromArgb(60, 140, 30);  // dark olive-green
                case APP_CONST.EVENT_CAN_ENGINE_PARAMETERS_VALUES_AFTER_IGNITION_OFF_REPORT_MESSAGE: return Color.FromArgb(200, 80, 0);   // dark orange
                case APP_CONST.EVENT_CAN_ENGINE_PARAMETERS_VALUES_AFTER_FAULT_CODE_OCCURES_REPORT_MESSAGE: return Color.FromArgb(0, 90, 180);  // dark blue
                case APP_CONST.EVENT_CANBUS_WAKEUP_EVENT: return Color.FromArgb(150, 90, 0);   // dark tan
                case APP_CONST.EVENT_CANBUS_GO_BACK_TO_SLEEP_EVENT: return Color.FromArgb(50, 150, 50);  // dark green
                case APP_CONST.EVENT_CANBUS_DISCONNECTION_EVENT: return Color.FromArgb(100, 70, 20);  // dark ochre
            }
            return Color.FromArgb(60, 60, 60);  // Default FG_MAIN for light theme
        }

        /// <summary>
        /// Returns Multiplying divided by Divide with exactly three decimals, using the current
        /// culture's decimal separator. If either value is zero the factor is 1. Examples: 1 and 8
        /// give "0.125", 5 and 3 give "1.667", and 7 and 0 give "1.000".
        /// </summary>
        public static string Get_Parameter_Scaling_Factor(uint Multiplying, uint Divide)
        {
            double Result = 1.0;

            if(Multiplying > 0 && Divide > 0)
            {
                Result = (double)Multiplying / Divide;
            }

            return Result.ToString("0.000");
        }


        public static string Get_Time_In_Long_Format()
        {
            // DateTime.Now is read once, so all the parts come from the same instant.
            DateTime Now = DateTime.Now;
            // Produces 24-hour HH:mm:ss:fff with a colon before the milliseconds, e.g.
            // 09:05:03:007.
            return "" +
                Now.Hour.ToString("00") + ":" +
                Now.Minute.ToString("00") + ":" +
                Now.Second.ToString("00") + ":" +
                Now.Millisecond.ToString("000");
        }

        /// <summary>
        /// Each character becomes one byte written as two uppercase hex digits, so "AB" gives
        /// "4142". A character above 255 makes Convert.ToByte throw OverflowException, which
        /// reaches the caller.
        /// </summary>
        public static string Convert_String_To_Hex(string Original)
        {
            string Result = "";

            for (int Counter = 0; Counter < Original.Length; Counter++)
            {
                byte TempByte = Convert.ToByte(Original[Counter]);

                Result += TempByte.ToString("X2");
            }

            return Result;
        }

        /// <summary>
        /// Parses pairs of hex digits into bytes, so "0A1f" gives 0A 1F. An odd-length string gives
        /// an empty list, while a pair that is not hex gives null; callers must handle both
        /// outcomes.
        /// </summary>
        public static List<byte> Convert_Hex_String_To_Binary_Data_List(string Data)
        {
            List<byte> Result = new List<byte>();
            byte Temp_Byte = 0x00;
            string Current_Char_Array = "";

            if (Data.Length % 2 == 0) // Only If Even Number Of Data Is Present
            {
                for (int Index = 0; Index < Data.Length;)
                {
                    try
                    {
                        Current_Char_Array += Data[Index++];
                        Current_Char_Array += Data[Index++];

                        Temp_Byte = Convert.ToByte(Current_Char_Array, 16);
                        Result.Add(Temp_Byte);
                        Temp_Byte = 0x00;
                        Current_Char_Array = "";
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Digits keep their low four bits. Letters are first shifted down by 7: 'A' (0x41) becomes
        /// 0x3A and then 0x0A, and 'a' (0x61) becomes 0x5A and then 0x0A. Any other byte returns
        /// 0xFF as a marker.
        /// </summary>
        public static byte Hex_To_Nibble(byte Nibble)
        {
            if (Nibble >= '0' && Nibble <= '9')
            {
                return (byte)(Nibble & 0x0F);
            }

            if ((Nibble >= 'a' && Nibble <= 'f') || (Nibble >= 'A' && Nibble <= 'F'))
            {
                return (byte)((Nibble - 0x07) & 0x0F);
            }

            return 0xFF;
        }

        /// <summary>
        /// Only the low four bits are used. Example: 0x0B becomes 0x3B, which is above '9', so 7 is
        /// added to reach 0x42, the 'B'. Letters always come out uppercase.
        /// </summary>
        public static byte Nibble_To_Hex(byte Nibble)
        {
            Nibble &= 0x0F;
            Nibble |= (byte)'0';
            if (Nibble > '9')
            {
                Nibble += 0x07;
            }

            return Nibble;
        }

        /// <summary>
        /// This Function Removes All unnecessery SPACEs from the Data
        /// and limits the CrossSpace to 1 (developer Choice).
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public static string Trim_Data(string Data)
        {
            // Trim removes all leading and trailing whitespace, but inside the string only the
            // space character is collapsed. So "a   b" becomes "a b", while tabs are kept.
            string Corrent_Data = Data.Trim();
            string Result_String = "";
            int Seen_Space_Lately = 0;

            for (int Index = 0; Index < Corrent_Data.Length; Index++)
            {
                if (Corrent_Data[Index] != ' ')
                {
                    Result_String += Corrent_Data[Index];
                    Seen_Space_Lately = 0;
                }

                else
                {
                    if (Seen_Space_Lately == 0)
                    {
                        Result_String += Corrent_Data[Index];
                    }

                    Seen_Space_Lately = 1;
                }
            }


            return Result_String;
        }


        // FORMAT FOR Device Logger File
        // =====================
        // "EDRLOG01" (8 Bytes) - Magic ID
        // Total Events Count (1 Byte)
        // Each Event:
        // - Slot_Index (1 Byte)
        // - Is_Locked (1 Byte)
        // - Trigger_Type (1 Byte)
        // - Time_Zero (4 Bytes Big-Endian)
        // - Sequence_Number (4 Bytes Big-Endian)
        // - Snapshot_Data_Len (2 Bytes Big-Endian)
        // - Snapshot_Data (Variable Length Array)

        public static byte[] Serialize_Events_List(List<Device_Logger_Event_Object> EventsList)
        {
            // The event count is written as one byte, the low eight bits of EventsList.Count. Each
            // Snapshot_Data_Len is written separately from its data, and the reader uses only the
            // length to know how many bytes follow. The two must agree, or later events are
            // misread.
            List<byte> Binary = new List<byte>();
            Binary.AddRange(Encoding.ASCII.GetBytes(APP_CONST.FILE_MAGIC));
            Binary.Add((byte)EventsList.Count);

            foreach (var Evt in EventsList)
            {
                Binary.Add(Evt.Slot_Index);
                Binary.Add(Evt.Is_Locked);
                Binary.Add(Evt.Trigger_Type);

                // Multi-byte fields are written high byte first: a Time_Zero of 0x01020304 is
                // stored as 01 02 03 04.
                Binary.Add((byte)((Evt.Time_Zero_Timestamp_Min >> 24) & 0xFF));
                Binary.Add((byte)((Evt.Time_Zero_Timestamp_Min >> 16) & 0xFF));
                Binary.Add((byte)((Evt.Time_Zero_Timestamp_Min >> 8) & 0xFF));
                Binary.Add((byte)(Evt.Time_Zero_Timestamp_Min & 0xFF));

                Binary.Add((byte)((Evt.Event_Sequence_Number >> 24) & 0xFF));
                Binary.Add((byte)((Evt.Event_Sequence_Number >> 16) & 0xFF));
                Binary.Add((byte)((Evt.Event_Sequence_Number >> 8) & 0xFF));
                Binary.Add((byte)(Evt.Event_Sequence_Number & 0xFF));

                Binary.Add((byte)((Evt.Snapshot_Data_Len >> 8) & 0xFF));
                Binary.Add((byte)(Evt.Snapshot_Data_Len & 0xFF));
                Binary.AddRange(Evt.Snapshot_Data);
            }

            return Binary.ToArray();
        }

        public static List<Device_Logger_Event_Object> Deserialize_Events_List(byte[] FileBytes)
        {
            List<Device_Logger_Event_Object> EventsList = new List<Device_Logger_Event_Object>();
            // Only the nine-byte minimum and the magic are checked up front. A file shorter than
            // its counts and lengths describe throws IndexOutOfRangeException from the array
            // reads, and any bytes after the last event are ignored.
            if (FileBytes == null || FileBytes.Length < 8 + 1) // 8 bytes for ID + 1 byte for count
            {
                throw new Exception("File Is Too Short To Be A Valid Device Logger File.");
            }

            // The first eight bytes are read as ASCII and compared exactly, so the comparison is
            // case-sensitive.
            string Header = Encoding.ASCII.GetString(FileBytes, 0, 8);
            if (Header != APP_CONST.FILE_MAGIC)
            {
                throw new Exception("Not A Valid AIS220 Device Logger File (Unrecognized Header).");
            }

            int ByteIndex = 8;

            byte EventsCount = FileBytes[ByteIndex];
            ByteIndex++;

            for (int i = 0; i < EventsCount; i++)
            {
                Device_Logger_Event_Object Evt = new Device_Logger_Event_Object();

                Evt.Slot_Index = FileBytes[ByteIndex]; ByteIndex++;
                Evt.Is_Locked = FileBytes[ByteIndex]; ByteIndex++;
                Evt.Trigger_Type = FileBytes[ByteIndex]; ByteIndex++;

                Evt.Time_Zero_Timestamp_Min = ((uint)FileBytes[ByteIndex] << 24) |
                                            ((uint)FileBytes[ByteIndex + 1] << 16) |
                                            ((uint)FileBytes[ByteIndex + 2] << 8) |
                                            (uint)FileBytes[ByteIndex + 3];
                ByteIndex += 4;

                Evt.Event_Sequence_Number = ((uint)FileBytes[ByteIndex] << 24) |
                                          ((uint)FileBytes[ByteIndex + 1] << 16) |
                                          ((uint)FileBytes[ByteIndex + 2] << 8) |
                                          (uint)FileBytes[ByteIndex + 3];
                ByteIndex += 4;

                // The length is rebuilt high byte first, matching the writer: bytes 01 00 mean 256
                // snapshot bytes follow.
                Evt.Snapshot_Data_Len = (ushort)((FileBytes[ByteIndex] << 8) | FileBytes[ByteIndex + 1]);
                ByteIndex += 2;

                for (int j = 0; j < Evt.Snapshot_Data_Len; j++)
                {
                    Evt.Snapshot_Data.Add(FileBytes[ByteIndex]);
                    ByteIndex++;
                }

                EventsList.Add(Evt);
            }

            return EventsList;
        }
    }
}
