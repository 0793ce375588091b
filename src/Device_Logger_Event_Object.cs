/*
 * Holds one logged event's header fields and its raw snapshot bytes. Parse_Snapshot_Samples slices
 * those bytes into fixed-size samples of 32-bit values, each paired with its time offset from time
 * zero.
 */
using System;
using System.Collections.Generic;

namespace AIS220_Device_Monitor
{
    public class Device_Logger_Event_Object
    {
        public byte Slot_Index;
        public byte Is_Locked;
        public byte Trigger_Type;
        public uint Time_Zero_Timestamp_Min;
        public uint Event_Sequence_Number;
        /// <summary>
        /// Parsing uses Snapshot_Data.Count to size the samples, not this field.
        /// </summary>
        public ushort Snapshot_Data_Len;
        public List<byte> Snapshot_Data;

        public Device_Logger_Event_Object()
        {
            Slot_Index = 0;
            Is_Locked = 0;
            Trigger_Type = 0;
            Time_Zero_Timestamp_Min = 0;
            Event_Sequence_Number = 0;
            Snapshot_Data_Len = 0;
            Snapshot_Data = new List<byte>();
        }

        public List<EDR_Snapshot_Sample_Object> Parse_Snapshot_Samples()
        {
            List<EDR_Snapshot_Sample_Object> Samples_List = new List<EDR_Snapshot_Sample_Object>();

            // Data shorter than one sample yields an empty list. Integer division below also drops
            // any trailing partial sample.
            if (Snapshot_Data == null || Snapshot_Data.Count < APP_CONST.BYTES_PER_SAMPLE)
            {
                return Samples_List;
            }

            int Samples_Count = Snapshot_Data.Count / APP_CONST.BYTES_PER_SAMPLE;

            for (int Sample_Index = 0; Sample_Index < Samples_Count; Sample_Index++)
            {
                // The first sample is at −PRE_EVENT_WINDOW_MS/1000 seconds, and each later sample
                // adds SAMPLE_TICK_MS/1000.
                double Time_Offset_Sec = (-APP_CONST.PRE_EVENT_WINDOW_MS + Sample_Index * APP_CONST.SAMPLE_TICK_MS) / 1000d;
                int[] Values = new int[APP_CONST.VALUES_PER_SAMPLE];

                for (int Value_Index = 0; Value_Index < APP_CONST.VALUES_PER_SAMPLE; Value_Index++)
                {
                    // Each value takes four little-endian bytes. For example, 10 27 00 00 (hex)
                    // gives 0x2710 = 10000. The top byte is shifted by 24, so FF FF FF FF yields
                    // −1. This requires BYTES_PER_SAMPLE to be at least 4 × VALUES_PER_SAMPLE.
                    int Byte_Index = Sample_Index * APP_CONST.BYTES_PER_SAMPLE + Value_Index * 4;

                    Values[Value_Index] = Snapshot_Data[Byte_Index] |
                                          (Snapshot_Data[Byte_Index + 1] << 8) |
                                          (Snapshot_Data[Byte_Index + 2] << 16) |
                                          (Snapshot_Data[Byte_Index + 3] << 24);
                }

                Samples_List.Add(new EDR_Snapshot_Sample_Object(Time_Offset_Sec, Values));
            }

            return Samples_List;
        }
    }
}
