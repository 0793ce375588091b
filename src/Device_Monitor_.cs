using System.Drawing.Printing;
using System.IO.Ports;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace AIS220_Device_Monitor
{
    public enum Device_Types_Enum
    {
        IData_Device = 0,
        FD_Device = 1
    }

    /// <summary>
    /// Values are byte positions, so each parameter has a fixed slot from 0 to 13. Renumbering or
    /// inserting a member shifts every later slot.
    /// </summary>
    public enum EDR_Parameter_Positions_Enum : byte
    {
        Vehicle_Speed = 0,
        Parking_Brake_Status = 1,
        Master_Control_Switch = 2,
        ABS_Status = 3,
        AEB_Status = 4,
        Stability_Status = 5,
        SRS_Deployment = 6,
        Longitudinal_Accel = 7,
        Lateral_Accel = 8,
        Steering_Angle = 9,
        Accelerator_Pedal = 10,
        Brake_Service_Status = 11,
        Yaw_Rate = 12,
        Roll_Angle = 13
    }

    /// <summary>
    /// Byte-sized codes where 0x00 means no trigger. Existing numbers should stay as they are.
    /// </summary>
    public enum EDR_Triggers_Types_Enum : byte
    {
        EDR_TRIGGER_NONE = 0x00,
        EDR_TRIGGER_SUDDEN_DECELERATION = 0x01,
        EDR_TRIGGER_LAST_STOP = 0x02,
        EDR_TRIGGER_ABS_INTERVENTION = 0x03,
        EDR_TRIGGER_AEB_INTERVENTION = 0x04,
        EDR_TRIGGER_STABILITY_INTERVENTION = 0x05,
        EDR_TRIGGER_SRS_DEPLOYMENT = 0x06
    }

    /// <summary>
    /// The input kind used to edit a device setting.
    /// </summary>
    public enum ParamType
    {
        Text = 0,
        CheckBox = 1,
        ComboBox = 2,
        Numeric = 3
    }

}
