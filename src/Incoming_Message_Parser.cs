/*
 * Decodes one comma-separated record from a device log into header fields and a payload byte list,
 * for two record layouts chosen by the Zaltazo_Protocol flag. Parse_Message_From_Log_File and
 * Check_If_Message_Is_Match read the header fields from the record as ASCII text.
 * Try_To_Parse_Message then finds where the payload starts through Get_Start_Of_Data_Position and
 * decodes it. All results land in the public fields, so one instance holds the state of the last
 * record handled. Payload decoding depends on Is_Binary_Message having been set first by a header
 * read.
 */
using System;
using System.Collections.Generic;

namespace AIS220_Device_Monitor
{
    public class Incoming_Message_Parser
    {
        /// <summary>
        /// Nonzero means the payload bytes are taken as they are; zero means the payload is hex
        /// text, two characters per byte. It also changes the payload start when the type sits
        /// inside the data.
        /// </summary>
        public byte     Is_Binary_Message;
        public byte     Is_Last_Message;
        public byte     Message_Number;
        public ushort   Configuration_ID;
        /// <summary>
        /// Comes from the third field in the Zaltazo layout, and from
        /// Global_Functions.Get_Message_Type_From_Data_Buffer in the other layout.
        /// </summary>
        public int      Current_Message_Type;
        /// <summary>
        /// Holds the decoded payload of the last successful Try_To_Parse_Message. The same list
        /// instance is cleared and refilled, so a caller holding a reference to it sees it change
        /// on the next parse.
        /// </summary>
        public List<byte>  Binary_Result_List;
                
        public Incoming_Message_Parser()
        {
            Is_Binary_Message      = 0;
            Is_Last_Message        = 0;
            Message_Number         = 0;
            Configuration_ID       = 0;
            Current_Message_Type   = 0;
            Binary_Result_List     = new List<byte>();
        }

        public bool Parse_Message_From_Log_File(List<byte> Incoming_Data_Buffer, bool Zaltazo_Protocol)
        {
            try
            {
                string[]  Temp_String_Inmessage;

                // The whole buffer, payload included, is turned into text and split, but only the
                // header pieces before the payload are read. Trim affects only this text copy, not
                // the bytes decoded later.
                Temp_String_Inmessage = System.Text.ASCIIEncoding.ASCII.GetString(Incoming_Data_Buffer.ToArray()).Trim().Split(',');
                //***************************************
                //Structure of message received from file
                //***************************************
                // 0,1,Message Type,Is_Binary,Is_Last_Message,Message_Number,Configuration,data
                //***************************************
                if (Zaltazo_Protocol == true)
                {
                    // Seven pieces mean at least six commas. A record with no seventh comma still
                    // passes here and is rejected later, when no payload start is found.
                    if (Temp_String_Inmessage.Length >= 7)
                    {
                        // A non-numeric field throws FormatException, and a value out of range,
                        // such as 300 for a byte, throws OverflowException; both are caught and
                        // give false.
                        Current_Message_Type = Convert.ToUInt16(Temp_String_Inmessage[2]);
                        Is_Binary_Message    = Convert.ToByte(Temp_String_Inmessage[3]);
                        Is_Last_Message      = Convert.ToByte(Temp_String_Inmessage[4]);
                        Message_Number       = Convert.ToByte(Temp_String_Inmessage[5]);
                        Configuration_ID     = Convert.ToUInt16(Temp_String_Inmessage[6]);
                        // Header fields must be set first, since Is_Binary_Message decides how the
                        // payload is read. The type is a field of its own here, not in the data.
                        return Try_To_Parse_Message(Incoming_Data_Buffer, false, Zaltazo_Protocol);
                    }
                    else
                        return false;
                }
                //***************************************
                //Structure of message received from file
                //***************************************
                // 0,Is_Binary,Is_Last_Message,Message_Number,Configuration,data
                //***************************************
                else
                { 
                    if (Temp_String_Inmessage.Length >= 6)
                    {
                        // This layout has no type field, so the helper reads the type from the
                        // buffer, and the payload is parsed with the type skipped.
                        Current_Message_Type = Global_Functions.Get_Message_Type_From_Data_Buffer(Incoming_Data_Buffer);
                        Is_Binary_Message    = Convert.ToByte(Temp_String_Inmessage[1]);
                        Is_Last_Message      = Convert.ToByte(Temp_String_Inmessage[2]);
                        Message_Number       = Convert.ToByte(Temp_String_Inmessage[3]);
                        Configuration_ID     = Convert.ToUInt16(Temp_String_Inmessage[4]);
                        return Try_To_Parse_Message(Incoming_Data_Buffer, true, Zaltazo_Protocol);
                    }
                    else
                        return false;
                }         
            }
            catch
            {
            }
            // Reached after any exception. Fields assigned before the failing conversion keep
            // their new values.
            return false;
        }

        public bool Check_If_Message_Is_Match(int Message_Type, List<byte> Incoming_Data_Buffer, bool Zaltazo_Protocol)
        {
            try
            {
                string[] Temp_String_Inmessage;

                Temp_String_Inmessage = System.Text.ASCIIEncoding.ASCII.GetString(Incoming_Data_Buffer.ToArray()).Trim().Split(',');
                //***************************************
                //Structure of message received from file
                //***************************************
                // 0,1,Message Type,Is_Binary,Is_Last_Message,Message_Number,Configuration,data
                //***************************************
                if (Zaltazo_Protocol == true)
                {
                    if (Temp_String_Inmessage.Length >= 7)
                    { 
                        // The header is stored only when the type matches; on a mismatch every
                        // field keeps its previous value. No payload is decoded here.
                        if (Convert.ToUInt16(Temp_String_Inmessage[2]) == Message_Type)
                        {
                            Is_Binary_Message    = Convert.ToByte(Temp_String_Inmessage[3]);
                            Is_Last_Message      = Convert.ToByte(Temp_String_Inmessage[4]);
                            Message_Number       = Convert.ToByte(Temp_String_Inmessage[5]);
                            Configuration_ID     = Convert.ToUInt16(Temp_String_Inmessage[6]);
                            Current_Message_Type = Message_Type;
                            return true;
                        }
                    }
                }
                //***************************************
                //Structure of message received from file
                //***************************************
                // 0,Is_Binary,Is_Last_Message,Message_Number,Configuration,data
                //***************************************
                else
                {
                    if (Temp_String_Inmessage.Length >= 6)
                    {
                        if (Global_Functions.Get_Message_Type_From_Data_Buffer(Incoming_Data_Buffer) == Message_Type)
                        {
                            Is_Binary_Message    = Convert.ToByte(Temp_String_Inmessage[1]);
                            Is_Last_Message      = Convert.ToByte(Temp_String_Inmessage[2]);
                            Message_Number       = Convert.ToByte(Temp_String_Inmessage[3]);
                            Configuration_ID     = Convert.ToUInt16(Temp_String_Inmessage[4]);
                            Current_Message_Type = Message_Type;
                            return true;
                        }
                    }              
                }         
            }
            catch
            {
            }
            return false;
        }

        public bool Try_To_Parse_Message(List<byte> Incoming_Data_Buffer, bool Have_Message_Type_Inside_Binary_Data, bool Zaltazo_Protocol)
        {
            int     Temp_Data_Position;
            byte    Temp_Result_Byte;
            int     i;

            Temp_Data_Position = Get_Start_Of_Data_Position(Incoming_Data_Buffer, Have_Message_Type_Inside_Binary_Data, Zaltazo_Protocol);
            // Position -1 means too few commas, and a position equal to Count means nothing
            // follows the last needed comma. Both cases return false and leave Binary_Result_List
            // as it was.
            if ((Temp_Data_Position != -1) && (Temp_Data_Position < Incoming_Data_Buffer.Count))
            {
                Temp_Result_Byte = 0;
                Binary_Result_List.Clear();
                i = Temp_Data_Position;
                while (i < Incoming_Data_Buffer.Count)
                {
                    // Binary payloads are copied byte for byte up to the end of the raw buffer, so
                    // any trailing line-end bytes go in too, since only the text copy was trimmed.
                    if (Is_Binary_Message != 0)
                        Binary_Result_List.Add(Incoming_Data_Buffer[i++]);
                    else
                    {
                        // Each pass reads two characters, high nibble first, so the hex text after
                        // the start must have an even length. If Hex_To_Nibble yields 3 for '3'
                        // and 15 for 'F', the pair "3F" becomes 0x30 | 0x0F = 0x3F.
                        Temp_Result_Byte  = ((byte)(Global_Functions.Hex_To_Nibble(Incoming_Data_Buffer[i++]) << 4));
                        Temp_Result_Byte |= Global_Functions.Hex_To_Nibble(Incoming_Data_Buffer[i++]);
                        Binary_Result_List.Add(Temp_Result_Byte);
                    }
                }
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// The data starts after the 7th comma in the Zaltazo layout and after the 5th in the
        /// other one. With the type inside the data, the start moves past it: one byte further for
        /// binary messages, two characters further for hex ones. Returns -1 when there are too few
        /// commas.
        /// </summary>
        private int Get_Start_Of_Data_Position(List<byte> Incoming_Data_Buffer, bool Have_Message_Type_Inside_Binary_Data, bool Zaltazo_Protocol)
        {
            int Temp_Comma_Count      = 0;
            int Needed_Commas_Count;

            if (Zaltazo_Protocol == true)
                Needed_Commas_Count = 7;
            else
                Needed_Commas_Count = 5;
            
            for (int i = 0; i < Incoming_Data_Buffer.Count; i++)
            {
                // The scan stops at the needed comma, so any commas inside the payload are never
                // counted.
                if (Incoming_Data_Buffer[i] ==  ',')
                {
                    // In the Zaltazo layout, "0,1,5,0,1,3,12,ABCD" has its seventh comma at index
                    // 14, so the payload starts at 15 with "ABCD". In the other layout,
                    // "0,0,1,3,12,05ABCD" has its fifth comma at index 10; being hex with the type
                    // inside, the payload starts at 13, past the "05".
                    if (++Temp_Comma_Count >= Needed_Commas_Count)
                    {
                        if (Have_Message_Type_Inside_Binary_Data == true)
                        {
                            if (Is_Binary_Message != 0)
                                return i + 2;
                            else
                                return i + 3;
                        }
                        else
                            return i + 1;
                    }
                }
            }
            return -1;
        }
    }
}
