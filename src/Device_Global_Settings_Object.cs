/*
 * Holds the device's global settings as typed fields and converts them to and from a flat byte
 * list. The constructor loads the APP_CONST defaults through Set_Params_To_Default.
 * Update_Params_Values reads the fields from a byte list in one fixed order, with a single offset
 * carried across all the reads. Get_Params_As_Binary_List writes them in that same order. The two
 * orders must stay identical, or a list written here and read back will land bytes in the wrong
 * fields.
 */
using System.Collections.Generic;

namespace AIS220_Device_Monitor
{
    public class Device_Global_Settings_Object
    {
        /// <summary>
        /// Comes first in the byte layout in both directions, followed by the four ushort fields
        /// and then the four byte fields.
        /// </summary>
        public uint Global_Settings_BitMask;

        public ushort Configuration_ID;
        public ushort Periodic_Report_Ignition_On_Global_Time;
        public ushort Periodic_Report_Ignition_Off_Global_Time;
        public ushort Delay_Time_Before_Reset_Parameters_And_Rules;

        public byte Debounce_Time_For_Ignition_On;
        public byte Debounce_Time_For_Ignition_Off;
        public byte Classical_CAN_Baud_Rate;
        public byte FD_CAN_Baud_Rate;

        public Device_Global_Settings_Object()
        {
            Set_Params_To_Default();
        }

        /// <summary>
        /// Also used to reset an existing object, because it assigns every field from its APP_CONST
        /// default.
        /// </summary>
        public void Set_Params_To_Default()
        {
            Global_Settings_BitMask = APP_CONST.Global_Settings_Default_Value__Global_Settings_BitMask;

            Configuration_ID = APP_CONST.Global_Settings_Default_Value__Configuration_ID;
            Periodic_Report_Ignition_On_Global_Time = APP_CONST.Global_Settings_Default_Value__Periodic_Report_Ignition_On_Global_Time;
            Periodic_Report_Ignition_Off_Global_Time = APP_CONST.Global_Settings_Default_Value__Periodic_Report_Ignition_Off_Global_Time;
            Delay_Time_Before_Reset_Parameters_And_Rules = APP_CONST.Global_Settings_Default_Value__Delay_Time_Before_Reset_Parameters_And_Rules;

            Debounce_Time_For_Ignition_On = APP_CONST.Global_Settings_Default_Value__Debounce_Time_For_Ignition_On;
            Debounce_Time_For_Ignition_Off = APP_CONST.Global_Settings_Default_Value__Debounce_Time_For_Ignition_Off;
            Classical_CAN_Baud_Rate = APP_CONST.Global_Settings_Default_Value__Classical_CAN_Baud_Rate;
            FD_CAN_Baud_Rate = APP_CONST.Global_Settings_Default_Value__FD_CAN_Baud_Rate;
        }

        /// <summary>
        /// Offset_Index starts at 0 and is passed by ref, so each reader continues where the
        /// previous one stopped. Moving or adding a line therefore shifts every later field. Each
        /// call is also given that field's default.
        /// </summary>
        public void Update_Params_Values(List<byte> Binary_Data_List)
        {
            int Offset_Index = 0;

            // The uint is read first, matching the first write in Get_Params_As_Binary_List.
            Global_Settings_BitMask = Global_Functions.Get_UINT32(Binary_Data_List, ref Offset_Index, APP_CONST.Global_Settings_Default_Value__Global_Settings_BitMask);

            Configuration_ID = Global_Functions.Get_UINT16(Binary_Data_List, ref Offset_Index, APP_CONST.Global_Settings_Default_Value__Configuration_ID);
            Periodic_Report_Ignition_On_Global_Time = Global_Functions.Get_UINT16(Binary_Data_List, ref Offset_Index, APP_CONST.Global_Settings_Default_Value__Periodic_Report_Ignition_On_Global_Time);
            Periodic_Report_Ignition_Off_Global_Time = Global_Functions.Get_UINT16(Binary_Data_List, ref Offset_Index, APP_CONST.Global_Settings_Default_Value__Periodic_Report_Ignition_Off_Global_Time);
            Delay_Time_Before_Reset_Parameters_And_Rules = Global_Functions.Get_UINT16(Binary_Data_List, ref Offset_Index, APP_CONST.Global_Settings_Default_Value__Delay_Time_Before_Reset_Parameters_And_Rules);

            // The byte fields come last, in the same order they are written below.
            Debounce_Time_For_Ignition_On = Global_Functions.Get_BYTE(Binary_Data_List, ref Offset_Index, APP_CONST.Global_Settings_Default_Value__Debounce_Time_For_Ignition_On);
            Debounce_Time_For_Ignition_Off = Global_Functions.Get_BYTE(Binary_Data_List, ref Offset_Index, APP_CONST.Global_Settings_Default_Value__Debounce_Time_For_Ignition_Off);
            Classical_CAN_Baud_Rate = Global_Functions.Get_BYTE(Binary_Data_List, ref Offset_Index, APP_CONST.Global_Settings_Default_Value__Classical_CAN_Baud_Rate);
            FD_CAN_Baud_Rate = Global_Functions.Get_BYTE(Binary_Data_List, ref Offset_Index, APP_CONST.Global_Settings_Default_Value__FD_CAN_Baud_Rate);
        }

        /// <summary>
        /// Builds a new list on each call in the layout Update_Params_Values reads. If each field
        /// is written at its type's width (uint 4, ushort 2, byte 1), the list is 4 + 4×2 + 4×1 =
        /// 16 bytes, and FD_CAN_Baud_Rate sits at offset 15.
        /// </summary>
        public List<byte> Get_Params_As_Binary_List()
        {
            List<byte> Binary_Data_List = new List<byte>();

            Global_Functions.Fill_Long_To_List(ref Binary_Data_List, Global_Settings_BitMask);

            Global_Functions.Fill_Word_To_List(ref Binary_Data_List, Configuration_ID);

            Global_Functions.Fill_Word_To_List(ref Binary_Data_List, Periodic_Report_Ignition_On_Global_Time);
            Global_Functions.Fill_Word_To_List(ref Binary_Data_List, Periodic_Report_Ignition_Off_Global_Time);

            Global_Functions.Fill_Word_To_List(ref Binary_Data_List, Delay_Time_Before_Reset_Parameters_And_Rules);

            Global_Functions.Fill_Byte_To_List(ref Binary_Data_List, Debounce_Time_For_Ignition_On);
            Global_Functions.Fill_Byte_To_List(ref Binary_Data_List, Debounce_Time_For_Ignition_Off);

            Global_Functions.Fill_Byte_To_List(ref Binary_Data_List, Classical_CAN_Baud_Rate);
            Global_Functions.Fill_Byte_To_List(ref Binary_Data_List, FD_CAN_Baud_Rate);

            return Binary_Data_List;
        }
    }
}
