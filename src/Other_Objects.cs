/*
 * Plain data holders whose only behaviour is construction and, for the EDR parameter, its text
 * form. They cover an EDR parameter position with its label, one snapshot sample of values at a
 * time offset, the description and limits of a settings field, a parameter's last reading, and the
 * result of handling a message.
 */
using System;

namespace AIS220_Device_Monitor
{
    public class EDR_Parameter_Object
    {
        public byte Position { get; set; }
        public string Label { get; set; }

        public EDR_Parameter_Object(byte Position, string Label)
        {
            this.Position = Position;
            this.Label = Label;
        }

        /// <summary>
        /// Returning Label makes the object show its label wherever its text form is used, such as
        /// in list controls.
        /// </summary>
        public override string ToString()
        {
            return Label;
        }
    }


    public class EDR_Snapshot_Sample_Object
    {
        public double Time_Offset_Sec { get; set; }
        public int[] Values { get; set; }

        public EDR_Snapshot_Sample_Object(double Time_Offset_Sec, int[] Values)
        {
            this.Time_Offset_Sec = Time_Offset_Sec;
            // The array reference is stored, not copied, so later changes made through the
            // caller's array show up here.
            this.Values = Values;
        }
    }


    public class Global_Settings_GUI_Parameter
    {
        public int Parameter_ID { get; set; }
        public string Parameter_Description { get; set; } = "";
        public ParamType ParameterType { get; set; }

        /// <summary>
        /// Defaults spanning the full int range mean there is no limit unless the constructor or a
        /// caller sets one.
        /// </summary>
        public int Parameter_Min_Value { get; set; } = Int32.MinValue;
        public int Parameter_Max_Value { get; set; } = Int32.MaxValue;

        public bool Parameter_Is_In_Hex_Format { get; set; }
        public string[] Parameter_Combo_items { get; set; }

        public string Parameter_Remarks { get; set; } = "";
        public bool Parameter_Is_Special { get; set; }

        /// <summary>
        /// Every parameter is optional and the defaults match the property initialisers. So new
        /// Global_Settings_GUI_Parameter() gives a text parameter with no limits.
        /// </summary>
        public Global_Settings_GUI_Parameter(
            int _Parameter_ID = 0,
            string _Parameter_Description = "",
            ParamType _ParameterType = ParamType.Text,
            int _Parameter_Min_Value = int.MinValue,
            int _Parameter_Max_Value = int.MaxValue,
            bool _Parameter_Is_In_Hex_Format = false,
            string[] _Parameter_Combo_items = null,
            string _Parameter_Remarks = "",
            bool _Parameter_Is_Special = false)
        {
            Parameter_ID = _Parameter_ID;
            Parameter_Description = _Parameter_Description;
            ParameterType = _ParameterType;
            Parameter_Min_Value = _Parameter_Min_Value;
            Parameter_Max_Value = _Parameter_Max_Value;
            Parameter_Is_In_Hex_Format = _Parameter_Is_In_Hex_Format;
            Parameter_Combo_items = _Parameter_Combo_items;
            Parameter_Remarks = _Parameter_Remarks;
            Parameter_Is_Special = _Parameter_Is_Special;
        }
    }


    public class Param_Result_Struct
    {
        public UInt16 Param_ID;
        public string Param_Name;
        public byte Param_Size;
        public long Param_Last_Value;
        public string Last_Update_Time;

        public Param_Result_Struct()
        {
            Param_ID = 0;
            Param_Name = "Unknown Parameter Name";
            Param_Size = 0;
            Param_Last_Value = 0;
            // Stamped at construction with the current culture's long time text.
            Last_Update_Time = DateTime.Now.ToLongTimeString();
        }
    }
    
    
    public class Process_Message_Result
    {
        public Int32 Message_Result;
        public string Text_Result;

        public Process_Message_Result()
        {
            Message_Result = 0;
            Text_Result = "";
        }
    }

}
