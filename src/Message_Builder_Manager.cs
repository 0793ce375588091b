/*
 * Builds the command strings sent to the device. Each starts with a comma-separated header: device
 * ID, packet type, a 1/0 binary flag, a last-message flag and a 1-based message index, followed by
 * a command byte and any payload. Every builder has two forms: a binary form, where payload bytes
 * are appended as chars whose codes equal the byte values, and a text form, where each byte
 * becomes two uppercase hex digits through Get_Byte_As_String_Hex. Single-packet commands fix the
 * last flag and the index at 1,1. Only the CAN engine parameter builder spreads its payload over
 * several messages, writing XX and YY placeholders first and filling them in once the message
 * count is known. The methods share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;

namespace AIS220_Device_Monitor
{
    public static class Message_Builder_Manager
    {
        #region Public interface method
        /// <summary>
        /// Packs the serialized parameters greedily: each parameter goes onto the current message
        /// unless that would push its length past Max_Message_Size. In that case the current
        /// message is closed and a new header is started. For example, with Max_Message_Size 60, a
        /// 45-character line and a 20-character parameter give 65 &gt; 60, so the 45-character line
        /// is stored and the parameter starts the next message. Returns an empty list for null or
        /// empty Params, and otherwise at least one message.
        /// </summary>
        public static List<String> Prepare_Send_Can_Engine_Parameters_Commands(List<CAN_Engine_Parameter_Object> Params, bool Binary, int Max_Message_Size, bool Delete_And_Update, byte DeviceID, Boolean Is_Zaltazo)
        {
            List<String> messagesList = new List<string>();
            if(Params != null && Params.Count > 0)
            {
                #region Fill in the messages list
                String currentLine = "";
                // True once the current message has its header; cleared whenever a message is
                // closed, so the next parameter writes a fresh header.
                bool firstline = false;
                for(int i = 0; i < Params.Count; i++)
                {
                    String parameterInBuild;
                    // Binary and text forms differ in length, so where messages split depends on
                    // Binary.
                    if (Binary)
                        parameterInBuild = Params[i].Get_Parameter_As_Binary_String(Is_Zaltazo);
                    else
                        parameterInBuild = Params[i].Get_Parameter_As_Text_String(Is_Zaltazo);

                    int currentLineLengthShouldBe = currentLine.Length;
                    int parameterInBuildLength = parameterInBuild.Length;
                    // The check uses the current line's full length, header included; on the first
                    // parameter the line is still empty.
                    if ((currentLineLengthShouldBe + parameterInBuildLength) > Max_Message_Size)
                    {
                        // On the first iteration the line is still empty and must not become a
                        // message of its own.
                        if (currentLine != "")
                            messagesList.Add(currentLine);
                        firstline = false;
                    }
                    if (!firstline)
                    {
                        firstline = true;
                        if (Binary)
                            currentLine = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.COMMAND) + "," + 1 + "," + "XX" + ",YY,";
                        else
                            currentLine = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.COMMAND) + ",0,XX,YY,";
                        // Delete_And_Update is a by-value copy, so clearing it limits
                        // DELETE_AND_UPDATE to the first message while later ones use UPDATE, and
                        // the caller's value is left untouched.
                        if (Delete_And_Update)
                        {
                            Delete_And_Update = false;
                            if (Binary)
                                currentLine += Convert.ToChar(Convert.ToByte((int)Serial_Commands.DELETE_AND_UPDATE)).ToString();
                            else
                                currentLine += Get_Byte_As_String_Hex((byte)Serial_Commands.DELETE_AND_UPDATE);
                        }
                        else
                        {
                            if(Binary)
                                currentLine += Convert.ToChar(Convert.ToByte((int)Serial_Commands.UPDATE)).ToString();
                            else
                                currentLine += Get_Byte_As_String_Hex((byte)Serial_Commands.UPDATE);
                        }
                     }
                    currentLine += parameterInBuild;
                }
                // The loop never stores the message it is building, so the last one is added here;
                // with Params non-empty it always holds a header and at least one parameter.
                messagesList.Add(currentLine);
                #endregion Fill in the messages list

                #region Prepare the messages strings indexes
                if(messagesList.Count > 0)
                {
                    for (int i = 0; i < messagesList.Count; i++)
                    {
                        // Only the header's placeholders are replaced; binary parameter data may
                        // hold the same characters.
                        messagesList[i] = new System.Text.RegularExpressions.Regex("YY").Replace(messagesList[i], (i+1).ToString(), 1);
                        // Only the final message gets the flag 1. With three messages the headers
                        // end ",0,1,", ",0,2," and ",1,3," before the command byte.
                        if (i == (messagesList.Count - 1))
                            messagesList[i] = new System.Text.RegularExpressions.Regex("XX").Replace(messagesList[i], "1", 1);
                        else
                            messagesList[i] = new System.Text.RegularExpressions.Regex("XX").Replace(messagesList[i], "0", 1);
                    }
                }
                #endregion Prepare the messages strings indexes
            }
            return messagesList;
        }
        /// <summary>
        /// Single-packet LOAD command with Max_Message_Size appended as two bytes, high byte first.
        /// For 300 (0x012C) the text form ends with "012C", and the binary form appends the chars
        /// with codes 1 and 44.
        /// </summary>
        public static String Prepare_Load_Can_Engine_Parameters_Command(Boolean Binary, UInt16 Max_Message_Size, byte DeviceID, Boolean Is_FDCan_Device)
        {
            String fullLoadCANParametersCommand = "";
            if (Binary)
            {
                fullLoadCANParametersCommand = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.COMMAND) + "," + 1 + "," + 1 + "," + 1 + ",";
                fullLoadCANParametersCommand += Convert.ToChar(Convert.ToByte((int)Serial_Commands.LOAD)).ToString();
                // The shift promotes the UInt16 to int, and the mask keeps the value within 0–255,
                // so Convert.ToChar yields one char with that code.
                fullLoadCANParametersCommand += Convert.ToChar((Max_Message_Size >> 8) & 0xFF).ToString();
                fullLoadCANParametersCommand += Convert.ToChar((Max_Message_Size) & 0xFF).ToString();
            }
            else
            {
                fullLoadCANParametersCommand = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.COMMAND) + "," + 0 + "," + 1 + "," + 1 + "," + (Get_Byte_As_String_Hex((byte)Serial_Commands.LOAD));
                // Casting to byte makes ToString("X2") give exactly two hex digits.
                fullLoadCANParametersCommand += ((byte)((Max_Message_Size >> 8) & 0xFF)).ToString("X2");
                fullLoadCANParametersCommand += ((byte)((Max_Message_Size) & 0xFF)).ToString("X2");                                          
            }
            return fullLoadCANParametersCommand;
        }
        /// <summary>
        /// Same layout as the load command, with ParameterID in place of the size, high byte first,
        /// after DELETE_SPECIFIC.
        /// </summary>
        public static String Prepare_Delete_Can_Engine_Specific_Parameter_Command(Boolean Binary, UInt16 ParameterID, byte DeviceID, Boolean Is_FDCan_Device)
        {
            String DeleteCANEngineParameterCommand = "";
            if (Binary)
            {
                DeleteCANEngineParameterCommand = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.COMMAND) + "," + 1 + "," + 1 + "," + 1 + ",";
                DeleteCANEngineParameterCommand += Convert.ToChar(Convert.ToByte((int)Serial_Commands.DELETE_SPECIFIC)).ToString();
                DeleteCANEngineParameterCommand += Convert.ToChar((ParameterID >> 8) & 0xFF).ToString();
                DeleteCANEngineParameterCommand += Convert.ToChar((ParameterID) & 0xFF).ToString();
            }
            else
            {
                DeleteCANEngineParameterCommand = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.COMMAND) + "," + 0 + "," + 1 + "," + 1 + "," + (Get_Byte_As_String_Hex((byte)Serial_Commands.DELETE_SPECIFIC));
                DeleteCANEngineParameterCommand += ((byte)((ParameterID >> 8) & 0xFF)).ToString("X2");
                DeleteCANEngineParameterCommand += ((byte)((ParameterID) & 0xFF)).ToString("X2");                                      
            }
            return DeleteCANEngineParameterCommand;
        }
        /// <summary>
        /// Only the DELETE_ALL command byte follows the header; there is no payload.
        /// </summary>
        public static String Prepare_Delete_All_Can_Engine_Parameters_Command(Boolean Binary, byte DeviceID, Boolean Is_FDCan_Device)
        {
            String DeleteAllCANEngineParametersCommand = "";
            if (Binary)
            {
                DeleteAllCANEngineParametersCommand = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.COMMAND) + "," + 1 + "," + 1 + "," + 1 + ",";
                DeleteAllCANEngineParametersCommand += Convert.ToChar(Convert.ToByte((int)Serial_Commands.DELETE_ALL)).ToString();
            }
            else
                DeleteAllCANEngineParametersCommand = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.COMMAND) + "," + 0 + "," + 1 + "," + 1 + "," + (Get_Byte_As_String_Hex((byte)Serial_Commands.DELETE_ALL));
            return DeleteAllCANEngineParametersCommand;
        }
        /// <summary>
        /// Same layout as the delete-specific command, using LOAD_SPECIFIC.
        /// </summary>
        public static String Prepare_Load_Can_Engine_Specific_Parameter_Command(Boolean Binary, UInt16 ParameterID, byte DeviceID, Boolean Is_FDCan_Device)
        {
            String LoadCANEngineSpecificParameterCommand = "";
            if (Binary)
            {
                LoadCANEngineSpecificParameterCommand = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.COMMAND) + "," + 1 + "," + 1 + "," + 1 + ",";
                LoadCANEngineSpecificParameterCommand += Convert.ToChar(Convert.ToByte((int)Serial_Commands.LOAD_SPECIFIC)).ToString();
                LoadCANEngineSpecificParameterCommand += Convert.ToChar((ParameterID >> 8) & 0xFF).ToString();
                LoadCANEngineSpecificParameterCommand += Convert.ToChar((ParameterID) & 0xFF).ToString();
            }
            else
            {
                LoadCANEngineSpecificParameterCommand = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.COMMAND) + "," + 0 + "," + 1 + "," + 1 + "," + (Get_Byte_As_String_Hex((byte)Serial_Commands.LOAD_SPECIFIC));
                LoadCANEngineSpecificParameterCommand += ((byte)((ParameterID >> 8) & 0xFF)).ToString("X2");
                LoadCANEngineSpecificParameterCommand += ((byte)((ParameterID) & 0xFF)).ToString("X2");                                                                
            }
            return LoadCANEngineSpecificParameterCommand;
        }
        /// <summary>
        /// Uses the GLOBAL_PARAMETERS packet type with no command byte. Each list byte follows the
        /// header directly, as one char in binary mode or as two hex digits in text mode. A null or
        /// empty list yields the header alone.
        /// </summary>
        public static String Prepare_Send_Global_Parameters_Commands(List<byte> Global_Params_List, Boolean Binary, byte DeviceID, Boolean Is_FDCan_Device)
        {
            String fullSendParametersCommand = "";
            if (Binary)
                fullSendParametersCommand = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.GLOBAL_PARAMETERS) + "," + 1 + "," + 1 + "," + 1 + ",";
            else
                fullSendParametersCommand = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.GLOBAL_PARAMETERS) + "," + 0 + "," + 1 + "," + 1 + ",";

            if (Global_Params_List != null && Global_Params_List.Count > 0)
            {
                for (int i = 0; i < Global_Params_List.Count; i++)
                {
                    if(Binary)
                        fullSendParametersCommand += Convert.ToChar(Global_Params_List[i]).ToString();
                    else
                        fullSendParametersCommand += Get_Byte_As_String_Hex(Global_Params_List[i]);
                }
            }
            return fullSendParametersCommand;
        }
        /// <summary>
        /// Header-only packet: the packet type alone selects the action, and nothing follows the
        /// trailing comma. The next four builders follow the same pattern.
        /// </summary>
        public static String Prepare_Load_Global_Parameters_Command(Boolean Binary, byte DeviceID, Boolean Is_FDCan_Device)
        {
            String tx_String = "";
            if (Binary)
                tx_String = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.LOAD_GLOBAL_PARAMETERS) + "," + 1 + "," + 1 + "," + 1 + ",";
            else
                tx_String = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.LOAD_GLOBAL_PARAMETERS) + "," + 0 + "," + 1 + "," + 1 + ",";

            return tx_String;
        }
        public static String Prepare_Set_To_Defaults_Command(Boolean Binary, byte DeviceID, Boolean Is_FDCan_Device)
        {
            String tx_String = "";
            if (Binary)
                tx_String = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.DEFAULTS) + "," + 1 + "," + 1 + "," + 1 + ",";
            else
                tx_String = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.DEFAULTS) + "," + 0 + "," + 1 + "," + 1 + ",";

            return tx_String;
        }
        public static String Prepare_Start_Version_Upgrade_Command(Boolean Binary, byte DeviceID, Boolean Is_FDCan_Device)
        {
            String tx_String = "";
            if (Binary)
                tx_String = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.START_UPGRADE) + "," + 1 + "," + 1 + "," + 1 + ",";
            else
                tx_String = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.START_UPGRADE) + "," + 0 + "," + 1 + "," + 1 + ",";
            return tx_String;
        }
        public static String Prepare_Do_Reset_Command(Boolean Binary, byte DeviceID, Boolean Is_FDCan_Device)
        {
            String tx_String = "";
            if (Binary)
                tx_String = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.PERFORM_RESET) + "," + 1 + "," + 1 + "," + 1 + ",";
            else
                tx_String = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.PERFORM_RESET) + "," + 0 + "," + 1 + "," + 1 + ",";
            return tx_String;
        }
        public static String Prepare_Get_Diagnostic_Command(Boolean Binary, byte DeviceID, Boolean Is_FDCan_Device)
        {
            String tx_String = "";
            if (Binary)
                tx_String = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.DIAGNOSTIC) + "," + 1 + "," + 1 + "," + 1 + ",";
            else
                tx_String = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.DIAGNOSTIC) + "," + 0 + "," + 1 + "," + 1 + ",";
            return tx_String;
        }
        public static String Prepare_Load_Version_Command(Boolean Binary, byte DeviceID, Boolean Is_FDCan_Device)
        {
            String tx_String = "";
            if (Binary)
                tx_String = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.LOAD_VERSION) + "," + 1 + "," + 1 + "," + 1 + ",";
            else
                tx_String = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.LOAD_VERSION) + "," + 0 + "," + 1 + "," + 1 + ",";
            return tx_String;
        }
        /// <summary>
        /// READ_LOGGER takes two fixed bytes, 3 then 232, high byte first like the size in the load
        /// command; in text mode they become "03E8".
        /// </summary>
        public static String Prepare_Read_Device_Logger_Command(Boolean Binary, byte DeviceID, Boolean Is_FDCan_Device)
        {
            String tx_String = "";
            if (Binary)
            {
                tx_String = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.COMMAND) + "," + 1 + "," + 1 + "," + 1 + ",";
                tx_String += Convert.ToChar(Convert.ToByte((int)Serial_Commands.READ_LOGGER)).ToString();
                tx_String += Convert.ToChar(3).ToString();
                tx_String += Convert.ToChar(232).ToString();
            }
            else
            {
                tx_String = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.COMMAND) + "," + 0 + "," + 1 + "," + 1 + "," + (Get_Byte_As_String_Hex((byte)Serial_Commands.READ_LOGGER));
                tx_String += ((Byte)3).ToString("X2");
                tx_String += ((Byte)232).ToString("X2");               
            }
            return tx_String;
        }
        /// <summary>
        /// Like the delete-all command: DELETE_LOGGER with no payload.
        /// </summary>
        public static String Prepare_Delete_Device_Logger_Command(Boolean Binary, byte DeviceID, Boolean Is_FDCan_Device)
        {
            String tx_String = "";
            if (Binary)
            {
                tx_String = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.COMMAND) + "," + 1 + "," + 1 + "," + 1 + ",";
                tx_String += Convert.ToChar(Convert.ToByte((int)Serial_Commands.DELETE_LOGGER)).ToString();
            }
            else
                tx_String = DeviceID.ToString() + "," + Convert.ToString((int)Packet_Types.COMMAND) + "," + 0 + "," + 1 + "," + 1 + "," + (Get_Byte_As_String_Hex((byte)Serial_Commands.DELETE_LOGGER));
            return tx_String;
        }
        /// <summary>
        /// Pads to two uppercase hex digits, so 10 gives "0" + "A" = "0A" and 200 gives "C8". Every
        /// byte in the text forms goes through this helper, so each byte takes exactly two
        /// characters.
        /// </summary>
        private static String Get_Byte_As_String_Hex(byte Data)
        {
            string format_string_hex = "";
            if (Data < 16)
                format_string_hex += "0";
            format_string_hex += Data.ToString("X");
            return format_string_hex;
        }
        #endregion Public interface method
    }
}
