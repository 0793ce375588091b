/*
 * Models version-upgrade data as named sections. Each section holds a list of numbered data blocks
 * and a block ID range, and can turn a block ID into a percentage within that range.
 */
using System;

namespace AIS220_Device_Monitor
{
    public class Version_Upgrade_Block_Data_Object
    {
        public ushort           Block_ID;
        public string           Block_Data;
        public byte[]           Block_Data_Array;
        
        public Version_Upgrade_Block_Data_Object(ushort _Block_ID, string _Block_Data, byte[] _Block_Data_Array)
        {
            Block_ID                     = _Block_ID;
            Block_Data                   = _Block_Data;
            Block_Data_Array             = _Block_Data_Array;
        }
    }

    public class Version_Upgrade_Section_Data_Object
    {
        public string                                       Section_Name;
        public UInt16                                       Minimal_Value;
        public UInt16                                       Maximal_Value;
        public System.Collections.Generic.List<Version_Upgrade_Block_Data_Object>
                                                            Data_Blocks_List;

        public Version_Upgrade_Section_Data_Object(string _Section_Name)
        {
            Section_Name    = _Section_Name;
            Minimal_Value          = 0;
            Maximal_Value          = 0;
            Data_Blocks_List       = new System.Collections.Generic.List<Version_Upgrade_Block_Data_Object>();
        }

        /// <summary>
        /// The ID is clamped to the range, then measured down from Maximal_Value. With Minimal 0
        /// and Maximal 200, ID 50 gives (150 * 100) / 200 = 75, ID 0 gives 100 and ID 200 gives 0.
        /// </summary>
        public float Calculate_Progress_Percentage(int BlockID)
        {
            if (BlockID < Minimal_Value)
            {
                BlockID = Minimal_Value;
            }

            // If Minimal_Value exceeds Maximal_Value, this second clamp wins: BlockID becomes
            // Maximal_Value and the result is 0.
            if (BlockID > Maximal_Value)
            {
                BlockID = Maximal_Value;
            }

            // When Minimal_Value equals Maximal_Value, as after construction, the range counts as
            // 1, so the result is 0 rather than NaN.
            return (((Maximal_Value - BlockID) * 100.0f) / Math.Max(1, Maximal_Value - Minimal_Value));
        }
    }
}
