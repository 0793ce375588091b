/*
 * Holds one CAN engine parameter definition and turns it into a byte sequence. The private array
 * method appends the fields in a fixed order through the Global_Functions list helpers. The
 * binary-string method maps each of those bytes to a char with the same code, and the text method
 * turns that string into uppercase hex, two digits per byte.
 */
using System;
using System.Collections.Generic;

namespace AIS220_Device_Monitor
{

    public class CAN_Engine_Parameter_Object
    {

        public string Parameter_Name;

        public uint Header_ID;

        public int Parameter_Valid_Start_Range;
        public int Parameter_Valid_End_Range;
        public int Trigger_Active_Value;
        public int Offset;

        public uint Multiplying;
        public uint Divide;

        public ushort Parameter_ID;
        public ushort Start_Bit;
        public ushort Filter_Mask;
        public ushort Filter_Value;

        public byte Bit_Count;
        public byte Parameter_Flags;
        public bool Is_Valid;

        /// <summary>
        /// The defaults give the widest valid range (Int32.MinValue to Int32.MaxValue) and neutral
        /// scaling, with multiply and divide both 1. Is_Valid starts false.
        /// </summary>
        public CAN_Engine_Parameter_Object()
        {
            Parameter_Name = "Unknown Parameter Name";
            Header_ID = 0;
            Parameter_Valid_Start_Range = Int32.MinValue;
            Parameter_Valid_End_Range = Int32.MaxValue;
            Trigger_Active_Value = 0;
            Offset = 0;
            Multiplying = 1;
            Divide = 1;
            Parameter_ID = 0;
            Start_Bit = 0;
            Filter_Mask = 0;
            Filter_Value = 0;
            Bit_Count = 0;
            Parameter_Flags = 0;
            Is_Valid = false;
        }

        public string Get_Parameter_As_Text_String(bool Is_Zaltazo)
        {
            string Curr_Str_Value = Get_Parameter_As_Binary_String(Is_Zaltazo);
            string Return_str = "";
            for (int k = 0; k < Curr_Str_Value.Length; k++)
            {
                // Convert.ToByte on a char throws above 255, but every char here came from a byte,
                // so it maps back to the same value.
                byte Curr_Byte = Convert.ToByte(Curr_Str_Value[k]);
                // This pads to two digits because ToString("X") gives only one digit below 0x10.
                // For example, byte 0x0A becomes "0A" rather than "A", while 0xFF stays "FF".
                if (Curr_Byte < 0x10)
                {
                    Return_str += "0";
                }
                Return_str += Curr_Byte.ToString("X");
            }

            return Return_str;
        }

        public string Get_Parameter_As_Binary_String(bool Is_Zaltazo)
        {
            byte[] Data_As_Bytes = Get_Parameter_As_Binary_Array(Is_Zaltazo);
            string Return_Str = "";
            for (int i = 0; i < Data_As_Bytes.Length; i++)
            {
                Return_Str += Convert.ToChar(Data_As_Bytes[i]);
            }
            return Return_Str;
        }

        /// <summary>
        /// The order of the Fill calls fixes the layout. Moving, adding or removing one shifts
        /// every byte after it in both the binary and hex strings.
        /// </summary>
        private byte[] Get_Parameter_As_Binary_Array(bool Is_Zaltazo)
        {
            List<byte> Data_Fields = new List<byte>();

            Global_Functions.Fill_Word_To_List(ref Data_Fields, Parameter_ID);
            Global_Functions.Fill_Long_To_List(ref Data_Fields, Header_ID);

            Global_Functions.Fill_SLong_To_List(ref Data_Fields, Parameter_Valid_Start_Range);
            Global_Functions.Fill_SLong_To_List(ref Data_Fields, Parameter_Valid_End_Range);
            Global_Functions.Fill_Word_To_List(ref Data_Fields, Start_Bit);
            Global_Functions.Fill_Byte_To_List(ref Data_Fields, Bit_Count);

            Global_Functions.Fill_Long_To_List(ref Data_Fields, Multiplying);
            Global_Functions.Fill_Long_To_List(ref Data_Fields, Divide);

            Global_Functions.Fill_SLong_To_List(ref Data_Fields, Offset);

            Global_Functions.Fill_Word_To_List(ref Data_Fields, Filter_Mask);
            Global_Functions.Fill_Word_To_List(ref Data_Fields, Filter_Value);

            Global_Functions.Fill_Byte_To_List(ref Data_Fields, Parameter_Flags);

            Global_Functions.Fill_SLong_To_List(ref Data_Fields, Trigger_Active_Value);

            return Data_Fields.ToArray();
        }


    }
}
