using System;

namespace AIS220_Device_Monitor
{
    public static class APP_CONST
    {
        /**********************************************************************************************************/
        // Update the version as you use it
        /**********************************************************************************************************/
        public const int SOFTWARE_MAJOR_VERSION = 1;
        public const int SOFTWARE_MINOR_VERSION = 0;
        /**********************************************************************************************************/

        public const byte START_BYTE = 0x3C;
        public const byte END_BYTE = 0x3E;
        public const byte ESCAPE_BYTE = 0x10;
        public const byte VERSION_UPGRADE_START_BYTE = 0x7B;
        public const byte VERSION_UPGRADE_END_BYTE = 0x7D;





        public const byte COMMUNICATION_NORMAL = 1;
        public const byte COMMUNICATION_MESSAGE_RECIEVED = 2;
        public const byte COMMUNICATION_ERROR_RECIEVED = 3;




        public const int CAN_ENGINE_MAX_PARAMETERS = 100;

        public const int DEVICE_DISCONNECT = 0;
        public const int DEVICE_IS_CONNECTED = 1;


        public const int PRE_EVENT_WINDOW_MS = 20000;
        public const double SAMPLE_TICK_MS = 250.0;
        public const int VALUES_PER_SAMPLE = 14;
        public const int BYTES_PER_SAMPLE = VALUES_PER_SAMPLE * 4;
        public const string FILE_MAGIC = "EDRLOG01";

        // the below defenitions are needeed for the Automatic Tester
        // Do not edit unless you know what you are doing

        public const int UNKNOWN_TRANSACTION_RESULT = 0;
        public const int TRANSACTION_SUCCSSESFULY_FINISHED = 1;
        public const int TRANSACTION_SUCCSSESFULY_FINISHED_SEND_ACK = 2;
        public const int TRANSACTION_FAILED_STOP_DO_RETRIES = 3;
        public const int TRANSACTION_FAILED_STOP_DO_RETRIES_AND_SEND_ACK = 4;
        public const int KEEP_WAITING_FOR_VALID_RESPONE = 5;



        public const int Global_Settings_BitMask__Cnabus_Silent_Mode__BIT_Pos = 0;
        public const int Global_Settings_BitMask__Process_Communication_On_57600_BaudRate__BIT_Pos = 1;
        public const int Global_Settings_BitMask__Process_Canbus_When_Ign_Off__BIT_Pos = 2;
        public const int Global_Settings_BitMask__Process_Canbus_When_Ign_Off_In_High_Speed_Mode__BIT_Pos = 3;


        // example, for engine_0 context
        public const int PARAM_NAME_COL = 0;
        public const int PARAM_ID_COL = 1;
        public const int HEADER_ID_COL = 2;
        public const int PARAMETER_VALID_START_RANGE_COL = 3;
        public const int PARAMETER_VALID_END_RANGE_COL = 4;
        public const int START_BIT_COL = 5;
        public const int BIT_COUNT_COL = 6;
        public const int MULTIPLY_COL = 7;
        public const int DIVIDE_COL = 8;
        public const int SCALING_FACTOR_COL = 9;
        public const int OFFSET_COL = 10;
        public const int FILTER_MASK_COL = 11;
        public const int FILTER_VALUE_COL = 12;
        public const int FMS_COL = 13;
        public const int LITTLE_END_COL = 14;
        public const int IS_SIGNED_COL = 15;
        public const int IS_RESET_ON_IGNITION_CHANGES_COL = 16;
        public const int TRIGGER_ACTIVE_VALUE_COL = 17;



        // example, for latest event parameters
        public const int EVENT_PARAM_ID_COL = 0;
        public const int EVENT_PARAM_NAME_COL = 1;
        public const int EVENT_PARAM_LAST_VALUE_COL = 2;
        public const int EVENT_PARAM_LAST_UPDATE_TIME_STAMP_COL = 3;
        public const int EVENT_PARAM_REPORT_TYPE_COL = 4;


        // example, For Logger Messages
        public const int LOGGER_SLOT_COL = 0;
        public const int LOGGER_TRIGGER_TYPE_COL = 1;
        public const int LOGGER_IS_LOCKED_COL = 2;
        public const int LOGGER_TIME_ZERO_COL = 3;
        public const int LOGGER_SEQUENCE_NUMBER_COL = 4;
        public const int LOGGER_DATA_LENGTH_COL = 5;
        public const int LOGGER_RAW_DATA_COL = 6;
        public const int LOGGER_EVENT_DATA_COL = 7;




        public const int IS_FMS_BIT_POSITION = 7;
        public const int IS_LITTLE_END_POSITION = 6;
        public const int IS_SIGNED_POSITION = 5;
        public const int IS_RESET_ON_IGNITION_CHANGES_POSITION = 4;

        public const int MAX_RETRIES_TO_SEND_MESSAGE = 3;
        public const int MAX_TIMEOUT_TO_WAIT_FOR_MESSAGE_RESPONE = 2000;



        // Can Buadrate 
        public const int CAN_BAUD_10K = 0;
        public const int CAN_BAUD_20K = 1;
        public const int CAN_BAUD_33p333K = 2;
        public const int CAN_BAUD_50K = 3;
        public const int CAN_BAUD_62p5K = 4;
        public const int CAN_BAUD_83p333K = 5;
        public const int CAN_BAUD_100K = 6;
        public const int CAN_BAUD_125K = 7;
        public const int CAN_BAUD_250K = 8;
        public const int CAN_BAUD_500K = 9;
        public const int CAN_BAUD_1M = 10;
        public const int CAN_BAUD_666667 = 11;

        // Can Buadrate 
        public const int CAN_FD_BAUD_1M = 0;
        public const int CAN_FD_BAUD_2M = 1;
        public const int CAN_FD_BAUD_4M = 2;
        public const int CAN_FD_BAUD_5M = 3;
        public const int CAN_FD_BAUD_500K = 4;


        // NTID rev2 messages
        public const byte NO_MESSAGE = 0x00;// --> Default nameIndex,  Do Not Send Any Respone To This Command
        public const byte DELETE_AND_UPDATE_CAN_ENGINE_PARAMETERS = 0x01;
        public const byte ONLY_UPDATE_CAN_ENGINE_PARAMETERS = 0x02;
        public const byte SEND_ALL_CAN_ENGINE_PARAMETERS = 0x03;
        public const byte DELETE_ALL_CAN_ENGINE_PARAMETERS = 0x04;
        public const byte SEND_SPECIFIC_CAN_ENGINE_PARAMETER = 0x05;
        public const byte DELETE_SPECIFIC_CAN_ENGINE_PARAMETER = 0x06;

        public const byte SEND_LOGGER_EVENTS = 0x07;
        public const byte DELETE_LOGGER_EVENTS = 0x08;

        public const byte SEND_CAN_ENGINGE_PARAMS_VALUES_PERIODICALLY = 0x09;
        public const byte SEND_CAN_ENGINGE_PARAMS_VALUES_AFTER_RULE_OCCURES = 0x0A;
        public const byte SEND_CAN_ENGINGE_PARAMS_VALUES_AFTER_IGNITION_BECAME_OFF = 0x0B;
        public const byte SEND_CAN_ENGINGE_PARAMS_VALUES_AFTER_FAULT_CODE_OCCURES = 0x0C;

        public const byte GET_NEXT_DATA_TO_SEND_TO_THE_SERVER = 0xAA;


        public const int CAN_ENGINE_INCOMING_MESSAGE = 100;

        public const int READ_VERSION_MESSAGE = 101;
        public const int UPDATE_GLOBAL_SETTINGS_MESSAGE = 102;
        public const int READ_GLOBAL_SETTINGS_MESSAGE = 103;
        public const int SET_GLOBAL_SETTINGS_TO_DEFAULTS_VALUES_MESSAGE = 104;
        public const int DO_RESET_TO_DEVICE_MESSAGE = 105;
        public const int READ_DIAGNOSTIC_FROM_DEVICE_MESSAGE = 106;
        public const int START_VERSION_UPGRADE_MESSAGE = 107;
        public const int READ_DEVICE_LOGGER_MESSAGE = 108;
        public const int DELETE_DEVICE_LOGGER_MESSAGE = 109;


        public const int RUN_AUTOMATIC_TESTER = 299;

        public const int READ_VERSION_MESSAGE_RESPONSE = 160;
        public const int READ_ENGINE_PARAMETERS_MESSAGE_RESPONSE = 161;
        public const int READ_GLOBAL_SETTINGS_MESSAGE_RESPONSE = 162;
        public const int READ_DIAGNOSTIC_MESSAGE_RESPONSE = 163;
        public const int READ_DEVICE_LOGGER_MESSAGE_RESPONSE = 164;


        public const int EVENT_CAN_ENGINE_PARAMETERS_VALUES_PERIOD_REPORT_MESSAGE = 200;
        public const int EVENT_CAN_ENGINE_PARAMETERS_VALUES_AFTER_RULE_REPORT_MESSAGE = 201;
        public const int EVENT_CAN_ENGINE_PARAMETERS_VALUES_AFTER_IGNITION_OFF_REPORT_MESSAGE = 202;
        public const int EVENT_CAN_ENGINE_PARAMETERS_VALUES_AFTER_FAULT_CODE_OCCURES_REPORT_MESSAGE = 203;

        public const int EVENT_CANBUS_WAKEUP_EVENT = 204;
        public const int EVENT_CANBUS_DISCONNECTION_EVENT = 205;
        public const int EVENT_CANBUS_GO_BACK_TO_SLEEP_EVENT = 206;

        public const int EVENT_SPECIAL_ACK_MESSGAE = 207;
        public const int EVENT_SPECIAL_DEBUG_STATISTICS_MESSGAE = 208;




        public const uint Global_Settings_Default_Value__Global_Settings_BitMask = 0b00001100;
        public const ushort Global_Settings_Default_Value__Configuration_ID = 100;
        public const ushort Global_Settings_Default_Value__Periodic_Report_Ignition_On_Global_Time = 0;
        public const ushort Global_Settings_Default_Value__Periodic_Report_Ignition_Off_Global_Time = 0;
        public const byte Global_Settings_Default_Value__Debounce_Time_For_Ignition_On = 0;
        public const byte Global_Settings_Default_Value__Debounce_Time_For_Ignition_Off = 0;
        public const ushort Global_Settings_Default_Value__Delay_Time_Before_Reset_Parameters_And_Rules = 0;
        public const byte Global_Settings_Default_Value__Classical_CAN_Baud_Rate = CAN_BAUD_500K;
        public const byte Global_Settings_Default_Value__FD_CAN_Baud_Rate = CAN_FD_BAUD_2M;


        /********************************************************************************************************************/
        // USER GLOBAL SETTINGS
        /********************************************************************************************************************/

        // Configuration ID
        private const ParamType Parameter_1001_Type = ParamType.Numeric;
        private static readonly string Parameter_1001_Name = "Configuration ID";
        private static readonly string Parameter_1001_Remarks = "The Device Configuration ID";
        private static readonly string[] Parameter_1001_Combo_Items = null;  // Optional
        private const int Parameter_1001_Min_Value = 1;
        private const int Parameter_1001_Max_Value = UInt16.MaxValue;
        private const bool Parameter_1001_Is_In_Hex_Format = false;
        public static readonly Global_Settings_GUI_Parameter Param__Configuration_ID = new Global_Settings_GUI_Parameter
            (1001, Parameter_1001_Name, Parameter_1001_Type, Parameter_1001_Min_Value, Parameter_1001_Max_Value,
            Parameter_1001_Is_In_Hex_Format, Parameter_1001_Combo_Items, Parameter_1001_Remarks, true);


        // Periodic Report Ignition On Global Time
        private const ParamType Parameter_1002_Type = ParamType.Numeric;
        private static readonly string Parameter_1002_Name = "Periodic Report Ignition On Global Time";
        private static readonly string Parameter_1002_Remarks = "If This Value Is Greater Than 0, A Periodic Report Will Be Sent At This Interval (In Seconds)";
        private static readonly string[] Parameter_1002_Combo_Items = null;  // Optional
        private const int Parameter_1002_Min_Value = 0;
        private const int Parameter_1002_Max_Value = UInt16.MaxValue;
        private const bool Parameter_1002_Is_In_Hex_Format = false;
        public static readonly Global_Settings_GUI_Parameter Param__Periodic_Report_Ignition_On_Global_Time = new Global_Settings_GUI_Parameter
            (1002, Parameter_1002_Name, Parameter_1002_Type, Parameter_1002_Min_Value, Parameter_1002_Max_Value,
            Parameter_1002_Is_In_Hex_Format, Parameter_1002_Combo_Items, Parameter_1002_Remarks, true);


        // Periodic Report Ignition Off Global Time
        private const ParamType Parameter_1003_Type = ParamType.Numeric;
        private static readonly string Parameter_1003_Name = "Periodic Report Ignition Off Global Time";
        private static readonly string Parameter_1003_Remarks = "If This Value Is Greater Than 0, A Periodic Report Will Be Sent At This Interval While Ignition Is Off (In Seconds)";
        private static readonly string[] Parameter_1003_Combo_Items = null;  // Optional
        private const int Parameter_1003_Min_Value = 0;
        private const int Parameter_1003_Max_Value = UInt16.MaxValue;
        private const bool Parameter_1003_Is_In_Hex_Format = false;
        public static readonly Global_Settings_GUI_Parameter Param__Periodic_Report_Ignition_Off_Global_Time = new Global_Settings_GUI_Parameter
            (1003, Parameter_1003_Name, Parameter_1003_Type, Parameter_1003_Min_Value, Parameter_1003_Max_Value,
            Parameter_1003_Is_In_Hex_Format, Parameter_1003_Combo_Items, Parameter_1003_Remarks, true);


        // Debounce Time For Ignition On
        private const ParamType Parameter_1004_Type = ParamType.Numeric;
        private static readonly string Parameter_1004_Name = "Debounce Time For Ignition On";
        private static readonly string Parameter_1004_Remarks = "The Minimum Debounce Time Before The Ignition State Becomes On (In Seconds)";
        private static readonly string[] Parameter_1004_Combo_Items = null;  // Optional
        private const int Parameter_1004_Min_Value = 0;
        private const int Parameter_1004_Max_Value = Byte.MaxValue;
        private const bool Parameter_1004_Is_In_Hex_Format = false;
        public static readonly Global_Settings_GUI_Parameter Param__Debounce_Time_For_Ignition_On = new Global_Settings_GUI_Parameter
            (1004, Parameter_1004_Name, Parameter_1004_Type, Parameter_1004_Min_Value, Parameter_1004_Max_Value,
            Parameter_1004_Is_In_Hex_Format, Parameter_1004_Combo_Items, Parameter_1004_Remarks, true);



        // Debounce Time For Ignition Off
        private const ParamType Parameter_1005_Type = ParamType.Numeric;
        private static readonly string Parameter_1005_Name = "Debounce Time For Ignition Off";
        private static readonly string Parameter_1005_Remarks = "The Minimum Debounce Time Before The Ignition State Becomes Off (In Seconds)";
        private static readonly string[] Parameter_1005_Combo_Items = null;  // Optional
        private const int Parameter_1005_Min_Value = 0;
        private const int Parameter_1005_Max_Value = Byte.MaxValue;
        private const bool Parameter_1005_Is_In_Hex_Format = false;
        public static readonly Global_Settings_GUI_Parameter Param__Debounce_Time_For_Ignition_Off = new Global_Settings_GUI_Parameter
            (1005, Parameter_1005_Name, Parameter_1005_Type, Parameter_1005_Min_Value, Parameter_1005_Max_Value,
            Parameter_1005_Is_In_Hex_Format, Parameter_1005_Combo_Items, Parameter_1005_Remarks, true);


        // Delay Time Before Reset Parameters And Rules While Ignition Is Off
        private const ParamType Parameter_1007_Type = ParamType.Numeric;
        private static readonly string Parameter_1007_Name = "Delay Time Before Reset Parameters And Rules While Ignition Is Off";
        private static readonly string Parameter_1007_Remarks = "The Delay Time Before Resetting Parameters And Rules After The Ignition State Becomes Off (In Seconds)";
        private static readonly string[] Parameter_1007_Combo_Items = null;  // Optional
        private const int Parameter_1007_Min_Value = 0;
        private const int Parameter_1007_Max_Value = UInt16.MaxValue;
        private const bool Parameter_1007_Is_In_Hex_Format = false;
        public static readonly Global_Settings_GUI_Parameter Param__Delay_Time_Before_Reset_Parameters_And_Rules = new Global_Settings_GUI_Parameter
            (1007, Parameter_1007_Name, Parameter_1007_Type, Parameter_1007_Min_Value, Parameter_1007_Max_Value,
            Parameter_1007_Is_In_Hex_Format, Parameter_1007_Combo_Items, Parameter_1007_Remarks, false);


        // Classical Canbus BaudRate
        private const ParamType Parameter_2000_Type = ParamType.ComboBox;
        private static readonly string Parameter_2000_Name = "Classical Canbus BaudRate";
        private static readonly string Parameter_2000_Remarks = "Defines The Classic CAN Bus Baud Rate";
        private static readonly string[] Parameter_2000_Combo_Items = { "10 k",        "20 k",     "33.333 k",   "50 k",    "62.5 k",
                                                                        "83.333 k",    "100 k",    "125 k",      "250 k",   "500 k",
                                                                        "1 M",         "666667 k" };  // Optional
        private const int Parameter_2000_Min_Value = 0;
        private const int Parameter_2000_Max_Value = 0;
        private const bool Parameter_2000_Is_In_Hex_Format = false;
        public static readonly Global_Settings_GUI_Parameter Param__Classical_CAN_Baud_Rate = new Global_Settings_GUI_Parameter
            (2000, Parameter_2000_Name, Parameter_2000_Type, Parameter_2000_Min_Value, Parameter_2000_Max_Value,
            Parameter_2000_Is_In_Hex_Format, Parameter_2000_Combo_Items, Parameter_2000_Remarks, true);


        // FD Canbus BaudRate
        private const ParamType Parameter_2001_Type = ParamType.ComboBox;
        private static readonly string Parameter_2001_Name = "FD Canbus BaudRate";
        private static readonly string Parameter_2001_Remarks = "Defines The CAN FD Bus Baud Rate";
        private static readonly string[] Parameter_2001_Combo_Items = { "1M", "2M", "4M", "5M", "500 k" };  // Optional
        private const int Parameter_2001_Min_Value = 0;
        private const int Parameter_2001_Max_Value = 0;
        private const bool Parameter_2001_Is_In_Hex_Format = false;
        public static readonly Global_Settings_GUI_Parameter Param__FD_CAN_Baud_Rate = new Global_Settings_GUI_Parameter
            (2001, Parameter_2001_Name, Parameter_2001_Type, Parameter_2001_Min_Value, Parameter_2001_Max_Value,
            Parameter_2001_Is_In_Hex_Format, Parameter_2001_Combo_Items, Parameter_2001_Remarks, true);



        // Cnabus Is In Silent Mode
        private const ParamType Parameter_3001_Type = ParamType.CheckBox;
        private static readonly string Parameter_3001_Name = "Cnabus Is In Silent Mode";
        private static readonly string Parameter_3001_Remarks = "Defines Whether The Device's CAN Is Silent Or Not (Sends ACK On The CAN Network)";
        private static readonly string[] Parameter_3001_Combo_Items = null;  // Optional
        private const int Parameter_3001_Min_Value = 0;
        private const int Parameter_3001_Max_Value = 0;
        private const bool Parameter_3001_Is_In_Hex_Format = false;
        public static readonly Global_Settings_GUI_Parameter Param__Cnabus_Silent_Mode = new Global_Settings_GUI_Parameter
            (3001, Parameter_3001_Name, Parameter_3001_Type, Parameter_3001_Min_Value, Parameter_3001_Max_Value,
            Parameter_3001_Is_In_Hex_Format, Parameter_3001_Combo_Items, Parameter_3001_Remarks, true);


        // Process Canbus When Ignition State Is Off
        private const ParamType Parameter_3002_Type = ParamType.CheckBox;
        private static readonly string Parameter_3002_Name = "Process Canbus When Ignition State Is Off";
        private static readonly string Parameter_3002_Remarks = "Defines Whether The Device Should Process CAN While The Ignition Is Off";
        private static readonly string[] Parameter_3002_Combo_Items = null;  // Optional
        private const int Parameter_3002_Min_Value = 0;
        private const int Parameter_3002_Max_Value = 0;
        private const bool Parameter_3002_Is_In_Hex_Format = false;
        public static readonly Global_Settings_GUI_Parameter Param__Process_Canbus_When_Ign_Off = new Global_Settings_GUI_Parameter
            (3002, Parameter_3002_Name, Parameter_3002_Type, Parameter_3002_Min_Value, Parameter_3002_Max_Value,
            Parameter_3002_Is_In_Hex_Format, Parameter_3002_Combo_Items, Parameter_3002_Remarks, true);


        // Process Canbus While Ignition Is Off In High Speed Mode
        private const ParamType Parameter_3003_Type = ParamType.CheckBox;
        private static readonly string Parameter_3003_Name = "Process Canbus While Ignition Is Off In High Speed Mode";
        private static readonly string Parameter_3003_Remarks = "If Enabled, The Device Will Process CAN Bus While Ignition Is Off In High-Speed Mode (Higher Power Consumption)";
        private static readonly string[] Parameter_3003_Combo_Items = null;  // Optional
        private const int Parameter_3003_Min_Value = 0;
        private const int Parameter_3003_Max_Value = 0;
        private const bool Parameter_3003_Is_In_Hex_Format = false;
        public static readonly Global_Settings_GUI_Parameter Param__Process_Canbus_When_Ign_Off_In_High_Speed_Mode = new Global_Settings_GUI_Parameter
            (3003, Parameter_3003_Name, Parameter_3003_Type, Parameter_3003_Min_Value, Parameter_3003_Max_Value,
            Parameter_3003_Is_In_Hex_Format, Parameter_3003_Combo_Items, Parameter_3003_Remarks, false);


        // Process Communication On 57600 BaudRate
        private const ParamType Parameter_3006_Type = ParamType.CheckBox;
        private static readonly string Parameter_3006_Name = "Process Communication On 57600 BaudRate";
        private static readonly string Parameter_3006_Remarks = "Processes Serial Communication At 57600 Baud";
        private static readonly string[] Parameter_3006_Combo_Items = null;  // Optional
        private const int Parameter_3006_Min_Value = 0;
        private const int Parameter_3006_Max_Value = 0;
        private const bool Parameter_3006_Is_In_Hex_Format = false;
        public static readonly Global_Settings_GUI_Parameter Param__Process_Communication_On_57600_BaudRate = new Global_Settings_GUI_Parameter
            (3006, Parameter_3006_Name, Parameter_3006_Type, Parameter_3006_Min_Value, Parameter_3006_Max_Value,
            Parameter_3006_Is_In_Hex_Format, Parameter_3006_Combo_Items, Parameter_3006_Remarks, false);


    }
}
