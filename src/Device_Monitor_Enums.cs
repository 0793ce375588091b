/*
 * Gives names to the device protocol's codes and to UI choices. Some enums hold their own small
 * values: device kinds, EDR parameter slots, EDR trigger causes and parameter editor kinds. Others
 * take every value from an APP_CONST constant: packet types, COMMAND sub-commands, reply-handling
 * results and connection states. ENET3_MESSAGES_IDS does the same for the message types the device
 * sends back, as int constants.
 */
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
    /// Byte-backed, with values 0 through 13 and no gaps, so a position fits in one byte and can
    /// index a 14-entry array.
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
    /// Byte-backed. 0x00 means no trigger and 0x01 to 0x06 each name one cause. Casting any other
    /// byte to this enum still works and gives a value with no name.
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
    /// Picks the kind of input control used to edit a parameter.
    /// </summary>
    public enum ParamType
    {
        Text = 0,
        CheckBox = 1,
        ComboBox = 2,
        Numeric = 3
    }

    /// <summary>
    /// Packet type field of a command sent to the device.
    /// </summary>
    public enum Packet_Types
    {
        /// <summary>
        /// Each member takes its value from APP_CONST, so those constants must be compile-time
        /// values that convert to int. If two of them are equal, the two names stand for the same
        /// value.
        /// </summary>
        COMMAND = APP_CONST.CAN_ENGINE_INCOMING_MESSAGE,
        LOAD_VERSION = APP_CONST.READ_VERSION_MESSAGE,
        GLOBAL_PARAMETERS = APP_CONST.UPDATE_GLOBAL_SETTINGS_MESSAGE,
        LOAD_GLOBAL_PARAMETERS = APP_CONST.READ_GLOBAL_SETTINGS_MESSAGE,
        DEFAULTS = APP_CONST.SET_GLOBAL_SETTINGS_TO_DEFAULTS_VALUES_MESSAGE,
        PERFORM_RESET = APP_CONST.DO_RESET_TO_DEVICE_MESSAGE,
        DIAGNOSTIC = APP_CONST.READ_DIAGNOSTIC_FROM_DEVICE_MESSAGE,
        START_UPGRADE = APP_CONST.START_VERSION_UPGRADE_MESSAGE
    }

    /// <summary>
    /// Sub-command byte of a COMMAND packet.
    /// </summary>
    public enum Serial_Commands
    {
        /// <summary>
        /// These are sub-command codes carried inside a COMMAND packet, not packet types.
        /// </summary>
        DELETE_AND_UPDATE = APP_CONST.DELETE_AND_UPDATE_CAN_ENGINE_PARAMETERS,
        UPDATE = APP_CONST.ONLY_UPDATE_CAN_ENGINE_PARAMETERS,
        LOAD = APP_CONST.SEND_ALL_CAN_ENGINE_PARAMETERS,
        DELETE_ALL = APP_CONST.DELETE_ALL_CAN_ENGINE_PARAMETERS,
        LOAD_SPECIFIC = APP_CONST.SEND_SPECIFIC_CAN_ENGINE_PARAMETER,
        DELETE_SPECIFIC = APP_CONST.DELETE_SPECIFIC_CAN_ENGINE_PARAMETER,
        READ_LOGGER = APP_CONST.SEND_LOGGER_EVENTS,
        DELETE_LOGGER = APP_CONST.DELETE_LOGGER_EVENTS
    }

    public enum PROCESSING_MESSAGE_RESULT
    {
        /// <summary>
        /// Each result's value is an APP_CONST transaction code. Going by the constant names,
        /// DATA_LOADED goes with sending an ack and ERROR_PROCESSING with ending retries.
        /// </summary>
        SUCCSESSFULLY_FINISHED = APP_CONST.TRANSACTION_SUCCSSESFULY_FINISHED,
        SUCCSESSFULLY_FINISHED_DATA_LOADED = APP_CONST.TRANSACTION_SUCCSSESFULY_FINISHED_SEND_ACK,
        ERROR_PROCESSING = APP_CONST.TRANSACTION_FAILED_STOP_DO_RETRIES,
        STILL_PROCESSING = APP_CONST.KEEP_WAITING_FOR_VALID_RESPONE
    }

    public enum DEVICE_CONNECTION_STATUS
    {
        /// <summary>
        /// Only two states are named here, and both take their values from APP_CONST.
        /// </summary>
        DISCONNECTED = APP_CONST.DEVICE_DISCONNECT,
        DIRECT_CONNECTED = APP_CONST.DEVICE_IS_CONNECTED
    }

    /// <summary>
    /// Index of the link type in Star_Link_Type_Combo.
    /// </summary>
    public enum STARS_TYPE
    {
        /// <summary>
        /// The only member is 0, the first entry of the link-type list.
        /// </summary>
        STAR_FD_IDATA2E1 = 0
    }

}

namespace AIS220_Device_Monitor.EnetCommunication
{
    /// <summary>
    /// Message types of the replies and reports the device sends.
    /// </summary>
    public static class ENET3_MESSAGES_IDS
    {
        /// <summary>
        /// These are const ints, so they can be used as case labels in a switch on an incoming
        /// message type.
        /// </summary>
        public const int GET_DEVICE_VERSION_DEFINITION_MESSAGE = APP_CONST.READ_VERSION_MESSAGE_RESPONSE;
        public const int PARAMETERS_MESSAGE = APP_CONST.READ_ENGINE_PARAMETERS_MESSAGE_RESPONSE;
        public const int GLOBAL_PARAMETERS_MESSAGE = APP_CONST.READ_GLOBAL_SETTINGS_MESSAGE_RESPONSE;
        public const int COMMUNICATIONS_STATUS_REPORT = APP_CONST.READ_DIAGNOSTIC_MESSAGE_RESPONSE;
        public const int LOGGER_SNAPSHOT = APP_CONST.READ_DEVICE_LOGGER_MESSAGE_RESPONSE;
        /// <summary>
        /// Each of these four takes its value from an APP_CONST report-message constant.
        /// </summary>
        public const int USAGE_VALUE_EVENT_UINT8 = APP_CONST.EVENT_CAN_ENGINE_PARAMETERS_VALUES_PERIOD_REPORT_MESSAGE;
        public const int USAGE_VALUE_EVENT_UINT16 = APP_CONST.EVENT_CAN_ENGINE_PARAMETERS_VALUES_AFTER_RULE_REPORT_MESSAGE;
        public const int USAGE_VALUE_EVENT_INT8 = APP_CONST.EVENT_CAN_ENGINE_PARAMETERS_VALUES_AFTER_IGNITION_OFF_REPORT_MESSAGE;
        public const int USAGE_VALUE_EVENT_INT16 = APP_CONST.EVENT_CAN_ENGINE_PARAMETERS_VALUES_AFTER_FAULT_CODE_OCCURES_REPORT_MESSAGE;
    }
}
