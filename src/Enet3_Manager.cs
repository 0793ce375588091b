/*
 * Frames and parses serial traffic with the device, keeping all of its state in static fields that
 * every caller shares. Send_Enet3_Command escapes and checksums outgoing commands, while the fixed
 * ACK/NACK frames and raw upgrade arrays are written unchanged; every send records a running CRC
 * of the exact bytes written. Process_Enet_Manager reads incoming bytes one at a time and passes
 * each to either the escaped-frame parser or the four-byte upgrade window, chosen by
 * Process_Version_Upgrade_Protocol. It drops a completed message whose running CRC equals that of
 * the last send, so the program's own echoed bytes are ignored. After it returns true, the
 * Is_Message_Is_ and Is_Special_ checks read the payload left in Incoming_Data_Buffer.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace AIS220_Device_Monitor
{
    class Enet3_Manager
    {   
        /// <summary>
        /// Holds the unescaped payload of the frame being built. Once a frame is accepted, it holds
        /// that payload without its checksum byte. In upgrade mode it holds the last four raw bytes
        /// instead.
        /// </summary>
        public static List<byte> Incoming_Data_Buffer = new List<byte>();
        /// <summary>
        /// True from a START_BYTE until the frame ends or is abandoned. In normal mode, any byte
        /// that arrives while this is false makes the parser reset.
        /// </summary>
        public static bool Is_Recieving_Data;
        /// <summary>
        /// Set after an ESCAPE_BYTE, so that the next byte is decoded as an escape code instead of
        /// being stored.
        /// </summary>
        public static bool Is_Expecting_For_Pad_Byte;
        /// <summary>
        /// Chooses which parser Process_Enet_Manager feeds. Start_Version_Upgrade and
        /// Stop_Version_Upgrade set it only after clearing the shared buffer, so bytes from one
        /// protocol do not carry into the other.
        /// </summary>
        public static bool Process_Version_Upgrade_Protocol;
        /// <summary>
        /// This class only ever writes 5 here, once for each accepted incoming message, and never
        /// counts it down.
        /// </summary>
        public static int LED_RX_ON_TIMER;
        /// <summary>
        /// Set to 5 after each successful write. As with the RX timer, nothing in this class
        /// decrements it.
        /// </summary>
        public static int LED_TX_ON_TIMER;
        public static string Last_Data_Sent_Str = String.Empty;         // Used Often For Communication Debug Only
        public static string Last_Data_Recieved_Str = String.Empty;     // Used OFTEN For Communication Debug Only

        /// <summary>
        /// CRC over every byte of the last message written. It is compared with
        /// Current_In_Message_CRC to recognise that same message coming back as an echo.
        /// </summary>
        private static ushort Last_Message_Sent_CRC;
        /// <summary>
        /// Running CRC over received bytes. A START_BYTE does not reset it; only a send or an echo
        /// match does. It therefore covers everything received since then, not just the current
        /// frame.
        /// </summary>
        private static ushort Current_In_Message_CRC;

        
        /// <summary>
        /// Recreates the buffer if the public field is null and empties it otherwise. It then
        /// zeroes the flags, both LED timers, both CRCs and the debug strings.
        /// </summary>
        public static void Start_Enet3_Manager()
        {
            if(Incoming_Data_Buffer == null)
            {
                Incoming_Data_Buffer = new List<byte>();
            }
            else
            {
                Incoming_Data_Buffer.Clear();
            }

            Is_Recieving_Data = false;
            Is_Expecting_For_Pad_Byte = false;
            Process_Version_Upgrade_Protocol = false;
            LED_RX_ON_TIMER = 0;
            LED_TX_ON_TIMER = 0;

            Last_Message_Sent_CRC = 0;
            Current_In_Message_CRC = 0;

            Last_Data_Sent_Str = "";
            Last_Data_Recieved_Str = "";
        }

        /// <summary>
        /// Clearing first discards any half-built frame, so the first upgrade bytes start a fresh
        /// four-byte window.
        /// </summary>
        public static void Start_Version_Upgrade()
        {
            Reset_Communication();

            Process_Version_Upgrade_Protocol = true;
        }

        /// <summary>
        /// Clearing the upgrade window keeps leftover window bytes out of the payload of the next
        /// escaped frame.
        /// </summary>
        public static void Stop_Version_Upgrade()
        {
            Reset_Communication();

            Process_Version_Upgrade_Protocol = false;
        }



        /// <summary>
        /// This Function Is Called When An Enet Frame Waiting To Be Processed
        /// And Return True When Valid ENet Frame Waiting To Be Processed
        /// </summary>
        /// <param name="Port_Connection"></param>
        /// <returns></returns>
        public static bool Process_Enet_Manager(SerialPort Port_Connection)
        {
            try
            {
                // Bytes are read one at a time, and the method returns as soon as one message
                // completes. Any further bytes stay in the port for the next call.
                if(Port_Connection != null && Port_Connection.BytesToRead > 0)
                {
                    while(Port_Connection.BytesToRead > 0)
                    {
                        byte[] Buffer = new byte[1];
                        Port_Connection.Read(Buffer, 0, 1);

                        // The CRC is updated before parsing, so when the last byte completes a
                        // message the CRC already includes it. Example: sending an ACK records a
                        // CRC over its five bytes. If the same five bytes are then read back with
                        // nothing in between, both CRCs match and the frame is dropped.
                        Current_In_Message_CRC = Calculate_CRC(Current_In_Message_CRC, Buffer[0]);

                        if(!Process_Version_Upgrade_Protocol)
                        {
                            // Normal Communication With Configuration Application
                            if(Process_Enet_Frame_Data_Byte(Buffer[0]))
                            {
                                // New Valid Message Has Arrived
                                if(Current_In_Message_CRC == Last_Message_Sent_CRC)
                                {
                                    // This Is An ECHO Message - Should Be Skipped
                                    Reset_Communication();
                                    
                                    // Must Reset This In Order To Recieve New Messages
                                    Last_Message_Sent_CRC = 0;
                                    Current_In_Message_CRC = 0;
                                    // Continuing lets a real reply that follows the echo in the
                                    // same read still be parsed.
                                    continue;
                                }

                                // The payload stays in Incoming_Data_Buffer with Is_Recieving_Data
                                // still true. The caller must inspect it before calling again,
                                // because any later non-start byte is appended to it.
                                LED_RX_ON_TIMER = 5;
                                return true;
                            }

                            continue;
                        }
                        else
                        {
                            // The upgrade window is tested on every byte and has no checksum. A
                            // message is reported as soon as a start byte and an end byte sit four
                            // bytes apart.
                            if(Process_Version_Upgrade_Data_Byte(Buffer[0]))
                            {
                                // An echoed upgrade message is cleared and the while loop goes on
                                // to the next byte. Only a message that is not an echo returns
                                // true.
                                if (Current_In_Message_CRC == Last_Message_Sent_CRC)
                                {
                                    // This Is An ECHO Message - Should Be Skipped
                                    Reset_Communication();
                                    
                                    // Must Reset This In Order To Recieve New Messages
                                    Last_Message_Sent_CRC = 0;
                                    Current_In_Message_CRC = 0;
                                }
                                else
                                {
                                    LED_RX_ON_TIMER = 5;
                                    return true;
                                }
                            }
                        }
                    }
                }
            }            
            catch
            {

            }

            // Any exception from the port, such as reading a closed port, is swallowed and
            // reported the same way as no message: false.
            return false;
        }


        /// <summary>
        /// Decodes one byte of the escaped framing. It returns true only on the END_BYTE of a frame
        /// whose checksum matches. Every error path resets the parser state and the debug string.
        /// </summary>
        private static bool Process_Enet_Frame_Data_Byte(byte RcvdByte)
        {
            byte CheckSum = 0;

            // Every byte is logged before any decision is made. A START_BYTE or a reset then
            // overwrites this log.
            Last_Data_Recieved_Str = Last_Data_Recieved_Str + RcvdByte.ToString("X2") + " ";        // Used OFTEN For Communication Debug Only

            // A START_BYTE always restarts the frame, even in the middle of one, and discards what
            // was collected.
            if (RcvdByte == APP_CONST.START_BYTE)
            {
                Reset_Communication();

                Is_Recieving_Data = true;
                Last_Data_Recieved_Str = "3C ";    // Used OFTEN For Communication Debug Only
            }
            else if (Is_Recieving_Data && RcvdByte == APP_CONST.END_BYTE)
            {
                // At least three payload bytes are required, so a frame with two payload bytes is
                // rejected just like an empty one.
                if (Incoming_Data_Buffer.Count > 2)
                {
                    // A leading 0xFF is left out of the sum. Example: the ACK frame gives payload
                    // FF FF FF, and the sum covers only index 1, which is 0xFF. That equals the
                    // last byte, so the frame is accepted and FF FF remains. The NACK payload 00
                    // 00 00 sums to 00 and leaves 00 00.
                    if(Incoming_Data_Buffer[0] == 0xFF)
                    {
                        for (int Counter = 1; Counter < Incoming_Data_Buffer.Count - 1; Counter++)
                        {
                            CheckSum += Incoming_Data_Buffer[Counter];
                        }
                    }
                    else
                    {
                        // Otherwise every byte except the last is summed in a byte that wraps
                        // modulo 256. Example: payload 00 30 03 41 74 sums 00+30+03+41 = 74, so it
                        // is accepted.
                        for (int Counter = 0; Counter < Incoming_Data_Buffer.Count - 1; Counter++)
                        {
                            CheckSum += Incoming_Data_Buffer[Counter];
                        }
                    }

                    if (CheckSum == Incoming_Data_Buffer[Incoming_Data_Buffer.Count - 1])
                    {
                        // Removing the checksum leaves only the payload for the message checks
                        // that follow.
                        Incoming_Data_Buffer.RemoveAt(Incoming_Data_Buffer.Count - 1);

                        return true;
                    }
                    else
                    {
                        Reset_Communication();
                    }
                }
                else
                {
                    Reset_Communication();
                }
            }
            else if (Is_Recieving_Data)
            {
                if (Is_Expecting_For_Pad_Byte)
                {
                    Is_Expecting_For_Pad_Byte = false;

                    // Escape codes map back as in Insert_Byte_Into_Array: 01 becomes START_BYTE,
                    // 02 becomes END_BYTE, and a doubled ESCAPE_BYTE becomes one. Any other code
                    // abandons the frame.
                    if (RcvdByte == 0x01)
                    {
                        Incoming_Data_Buffer.Add(APP_CONST.START_BYTE);
                    }
                    else if (RcvdByte == 0x02)
                    {
                        Incoming_Data_Buffer.Add(APP_CONST.END_BYTE);
                    }
                    else if (RcvdByte == APP_CONST.ESCAPE_BYTE)
                    {
                        Incoming_Data_Buffer.Add(APP_CONST.ESCAPE_BYTE);
                    }
                    else
                    {
                        Reset_Communication();
                    }
                }
                else if (RcvdByte == APP_CONST.ESCAPE_BYTE)
                {
                    Is_Expecting_For_Pad_Byte = true;
                }
                else
                {
                    Incoming_Data_Buffer.Add(RcvdByte);
                }
            }
            else
            {
                // Bytes outside a frame are dropped, and that includes a stray END_BYTE. The reset
                // also clears the debug string that was just appended to.
                Reset_Communication();
            }

            return false;
        }


        /// <summary>
        /// Keeps a sliding window of the last four raw bytes, with no escaping. Example: after
        /// bytes a, b, c, d, e the window is b, c, d, e. It reports a message only if b is
        /// VERSION_UPGRADE_START_BYTE and e is VERSION_UPGRADE_END_BYTE.
        /// </summary>
        private static bool Process_Version_Upgrade_Data_Byte(byte RcvdByte)
        {
            Incoming_Data_Buffer.Add(RcvdByte);

            if(Incoming_Data_Buffer.Count > 4)
            {
                Incoming_Data_Buffer.RemoveAt(0);
            }

            // The window holds fewer than four bytes only for the first three bytes after a reset.
            if(Incoming_Data_Buffer.Count < 4)
            {
                return false;   // NOT ALL MESSAGES LOADED YET. RETURN
            }

            if(Incoming_Data_Buffer[0] == APP_CONST.VERSION_UPGRADE_START_BYTE && Incoming_Data_Buffer[3] == APP_CONST.VERSION_UPGRADE_END_BYTE)
            {
                return true;    // Valid Message Has Arrived
            }

            return false;
        }


        /// <summary>
        /// Frame layout: 3C, 00, a two-byte message code (2C F2 when Is_Zaltazo, otherwise 30 03),
        /// 00, the ASCII data, a checksum, then 3E. Every byte between the start and stop bytes is
        /// escaped.
        /// </summary>
        public static bool Send_Enet3_Command(SerialPort Port_Connection, string Data, bool Is_Zaltazo)
        {
            try
            {
                List<byte> Data_To_Send = new List<byte>();
                byte CheckSum = 0;
                byte[] Data_To_Send_Array;

                // The start and stop bytes are written raw and kept out of the checksum. They are
                // the only unescaped framing bytes in the output.
                Insert_Byte_Into_Array(ref Data_To_Send, ref CheckSum, APP_CONST.START_BYTE, false, false);	// Start Byte

                Insert_Byte_Into_Array(ref Data_To_Send, ref CheckSum, 0x00, true, true);		// Message To Ant

                if (Is_Zaltazo)
                {
                    Insert_Byte_Into_Array(ref Data_To_Send, ref CheckSum, 0x2C, true, true);		// Message
                    Insert_Byte_Into_Array(ref Data_To_Send, ref CheckSum, 0xF2, true, true);		// Message
                }
                else
                {
                    Insert_Byte_Into_Array(ref Data_To_Send, ref CheckSum, 0x30, true, true);		// Message
                    Insert_Byte_Into_Array(ref Data_To_Send, ref CheckSum, 0x03, true, true);		// Message
                }
                
                Insert_Byte_Into_Array(ref Data_To_Send, ref CheckSum, 0x00, true, true);		// Message




                // Each character must fit in one byte. For a character above 255, Convert.ToByte
                // throws OverflowException, and the catch returns false before anything is
                // written.
                for (int Counter = 0; Counter < Data.Length; Counter++)				// Put Command Data
                {
                    Insert_Byte_Into_Array(ref Data_To_Send, ref CheckSum, Convert.ToByte(Data[Counter]), true, true);
                }

                // The checksum is the wrapping byte sum of every byte from the leading 00 through
                // the data. It is passed by value, escaped, and not added to itself. Example: Data
                // "A" without Is_Zaltazo gives 00+30+03+00+41 = 74.
                Insert_Byte_Into_Array(ref Data_To_Send, ref CheckSum, CheckSum, true, false);

                Insert_Byte_Into_Array(ref Data_To_Send, ref CheckSum, APP_CONST.END_BYTE, false, false);		// Stop Byte

                Data_To_Send_Array = Data_To_Send.ToArray();

                // The echo CRC is taken over the final escaped bytes, exactly as they would come
                // back if the line echoes them. This call also zeroes the incoming CRC.
                Update_Last_Message_Sent_CRC(Data_To_Send_Array);

                Port_Connection.Write(Data_To_Send_Array, 0, Data_To_Send_Array.Length);

                LED_TX_ON_TIMER = 5;

                return true;
            }
            catch
            {
                // No Code Here
            }

            return false;
        }

        /// <summary>
        /// Writes the caller's bytes unchanged, with no framing. The CRC is still recorded, so an
        /// echoed copy can be matched while in upgrade mode.
        /// </summary>
        public static bool Send_Version_Upgrade_Array(byte[] Data_Array, SerialPort Port_Connection)
        {
            try
            {
                Update_Last_Message_Sent_CRC(Data_Array);

                Port_Connection.Write(Data_Array, 0, Data_Array.Length);

                LED_TX_ON_TIMER = 5;

                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Escaping writes START_BYTE as ESCAPE_BYTE 01, END_BYTE as ESCAPE_BYTE 02, and
        /// ESCAPE_BYTE as two ESCAPE_BYTEs, so neither framing byte can appear inside a frame. The
        /// checksum adds the raw byte before escaping, which matches the receiver summing unescaped
        /// bytes.
        /// </summary>
        private static void Insert_Byte_Into_Array(ref List<byte> Data_List, ref byte Check_Sum, byte Data_Byte, bool Pad_If_Need_To, bool Add_To_CheckSum)
        {
            if (Add_To_CheckSum)
            {
                Check_Sum += Data_Byte;
            }

            // Unpadded bytes are appended exactly as given. The caller uses this for the start and
            // stop bytes.
            if (!Pad_If_Need_To)
            {
                Data_List.Add(Data_Byte);
                return;
            }


            if (Data_Byte == APP_CONST.START_BYTE)
            {
                Data_List.Add(APP_CONST.ESCAPE_BYTE);
                Data_List.Add(0x01);
            }
            else if (Data_Byte == APP_CONST.END_BYTE)
            {
                Data_List.Add(APP_CONST.ESCAPE_BYTE);
                Data_List.Add(0x02);
            }
            else if (Data_Byte == APP_CONST.ESCAPE_BYTE)
            {
                Data_List.Add(APP_CONST.ESCAPE_BYTE);
                Data_List.Add(APP_CONST.ESCAPE_BYTE);
            }
            else
            {
                Data_List.Add(Data_Byte);
            }
        }


        /// <summary>
        /// Both frames are fixed five-byte arrays written without Insert_Byte_Into_Array. Their
        /// last payload byte already meets the receiver's checksum rule, including the 0xFF
        /// exception for ACK.
        /// </summary>
        public static bool Send_Ack_Or_Nck(SerialPort Port_Connection, bool ACK)
        {
            try
            {
                byte[] ACK_BUFFER = { APP_CONST.START_BYTE, 0xFF, 0xFF, 0xFF, APP_CONST.END_BYTE };
                byte[] NACK_BUFFER = { APP_CONST.START_BYTE, 0x00, 0x00, 0x00, APP_CONST.END_BYTE };
                byte[] Data_To_Send;

                if (ACK)
                {
                    Data_To_Send = ACK_BUFFER;
                }
                else
                {
                    Data_To_Send = NACK_BUFFER;
                }

                Update_Last_Message_Sent_CRC(Data_To_Send);

                Port_Connection.Write(Data_To_Send, 0, Data_To_Send.Length);

                LED_TX_ON_TIMER = 5;

                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Checks for two bytes because the parser strips the checksum from the three-byte ACK
        /// payload. It is meaningful only right after Process_Enet_Manager returns true.
        /// </summary>
        public static bool Is_Message_Is_ACK_Message()
        {
            if(Incoming_Data_Buffer.Count == 2)
            {
                if(Incoming_Data_Buffer[0] == 0xFF && Incoming_Data_Buffer[1] == 0xFF)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The NACK payload 00 00 00 is likewise left as 00 00 once its checksum byte is removed.
        /// </summary>
        public static bool Is_Message_Is_NCK_Message()
        {
            if (Incoming_Data_Buffer.Count == 2)
            {
                if (Incoming_Data_Buffer[0] == 0x00 && Incoming_Data_Buffer[1] == 0x00)
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// The payload is read as comma-separated ASCII. In Zaltazo form, field 2 must be "207"
        /// and field 3 must be "1". Otherwise the number before the first comma must be 207 and
        /// field 1 must be "1".
        /// </summary>
        public static bool Is_Special_Ack_Recieved(bool Zaltazo_Protocol)
        {
            try
            {
                // The payload is decoded as ASCII and trimmed before splitting, so surrounding
                // whitespace does not end up in the first or last field.
                string Message_String = Encoding.ASCII.GetString(Incoming_Data_Buffer.ToArray());
                Message_String = Message_String.Trim();
                string[] Message_Sections = Message_String.Split(',');


                if (Message_Sections != null)
                {
                    if (Zaltazo_Protocol)
                    {
                        if (Message_Sections.Length >= 4)
                        {
                            // The field is compared with the constant's decimal text, so any extra
                            // character such as a space or a leading zero makes the match fail.
                            if (Message_Sections[2] == APP_CONST.EVENT_SPECIAL_ACK_MESSGAE.ToString())
                            {
                                if (Message_Sections[3] == "1")
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Get_Message_Type_From_Data_Buffer keeps only the digits before the first
                        // comma. Non-digit characters there are ignored, unlike the exact string
                        // comparison in the Zaltazo branch.
                        int Current_Command_Type = Global_Functions.Get_Message_Type_From_Data_Buffer(Incoming_Data_Buffer);

                        if (Current_Command_Type == APP_CONST.EVENT_SPECIAL_ACK_MESSGAE)
                        {
                            if (Message_Sections.Length >= 2)
                            {
                                if (Message_Sections[1] == "1")
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // No Code Here
            }

            return false;
        }


        /// <summary>
        /// Mirrors Is_Special_Ack_Recieved for the same message type but succeeds when the status
        /// field is "0". For any one payload, at most one of the two methods returns true.
        /// </summary>
        public static bool Is_Special_Nck_Recieved(bool Zaltazo_Protocol)
        {
            try
            {
                string Message_String = Encoding.ASCII.GetString(Incoming_Data_Buffer.ToArray());
                Message_String = Message_String.Trim();
                string[] Message_Sections = Message_String.Split(',');


                if (Message_Sections != null)
                {
                    if(Zaltazo_Protocol)
                    {
                        if (Message_Sections.Length >= 4)
                        {
                            if (Message_Sections[2] == APP_CONST.EVENT_SPECIAL_ACK_MESSGAE.ToString())
                            {
                                if (Message_Sections[3] == "0")
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    else
                    {
                        int Current_Command_Type = Global_Functions.Get_Message_Type_From_Data_Buffer(Incoming_Data_Buffer);

                        if (Current_Command_Type == APP_CONST.EVENT_SPECIAL_ACK_MESSGAE)
                        {
                            if (Message_Sections.Length >= 2)
                            {
                                if (Message_Sections[1] == "0")
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // No Code Here
            }

            return false;
        }


        /// <summary>
        /// Clears only the parser state and the debug strings. Both CRCs, the upgrade flag and the
        /// LED timers are kept, so echo detection still works across a reset.
        /// </summary>
        public static void Reset_Communication()
        {
            Incoming_Data_Buffer.Clear();

            Is_Recieving_Data = false;
            Is_Expecting_For_Pad_Byte = false;

            Last_Data_Sent_Str = "";
            Last_Data_Recieved_Str = "";
        }


        /// <summary>
        /// Zeroing the incoming CRC here makes both sums start at the first byte after the send,
        /// which is what lets an echo produce an equal value. The hex dump has a trailing space:
        /// bytes 01 AB give "01 AB ".
        /// </summary>
        private static void Update_Last_Message_Sent_CRC(byte[] Data_To_Send_Array)
        {
            Last_Message_Sent_CRC = 0;

            // Must Be Here, Since This Is Not Only ECHO Message, But Also In_Message_Must Be Reset.
            Current_In_Message_CRC = 0;

            Last_Data_Sent_Str = "";

            if(Data_To_Send_Array != null && Data_To_Send_Array.Length > 0)
            {
                for(int Index = 0; Index < Data_To_Send_Array.Length; Index++)
                {
                    Last_Message_Sent_CRC = Calculate_CRC(Last_Message_Sent_CRC, Data_To_Send_Array[Index]);
                    Last_Data_Sent_Str = Last_Data_Sent_Str + Data_To_Send_Array[Index].ToString("X2") + " ";
                }
            }
        }


        /// <summary>
        /// Runs eight rounds, taking bits of Value from the least significant end. Each round
        /// shifts the CRC right one bit, and if the low bit of CRC xor Value was 1 it also xors in
        /// 0x1021. Example: Calculate_CRC(0, 0) stays 0, while Calculate_CRC(0, 1) is 0x1021 after
        /// the first round.
        /// </summary>
        private static UInt16 Calculate_CRC(UInt16 Old_CRC, byte Value)
        {
            for (int J = 8; J > 0; J--)
            {
                if ((byte)((Old_CRC ^ Value) & 1) > 0)
                {
                    Old_CRC = (UInt16)((Old_CRC >> 1) ^ 0x1021);
                }
                else
                {
                    Old_CRC >>= 1;
                }
                Value >>= 1;
            }

            return Old_CRC;
        }
    }
}
