/*
 * Turns each byte frame received from the device into a processing result, using whichever
 * pending-command flag is set to decide what the frame should be. A matched command handler parses
 * the frame, sends an Ack back over PortConection and updates the grids, labels or dialogs.
 * Replies that arrive as several frames are buffered in shared lists until a frame flagged as last
 * is seen, then joined and decoded. Reset_Communication_Variabels clears those lists, counters and
 * flags, so every completed or abandoned exchange must go through it. The rest of the file handles
 * version-upgrade block replies, disconnect and baud-rate switching, port listing, saving settings
 * and startup setup of the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using AIS220_Device_Monitor.EnetCommunication;

namespace AIS220_Device_Monitor
{
    public partial class Main_Form_Dlg : Form
    {


        /// <summary>
        /// Returns a result that tells the caller whether the pending command has finished, failed
        /// or still needs more frames. The flags are checked in a fixed order and only the first
        /// one that is set is handled, so if two flags were ever set together, the later one would
        /// be ignored. When no flag is set, the frame is offered to the unsolicited parameter-event
        /// handler, and Result goes back exactly as it was constructed.
        /// </summary>
        Process_Message_Result Process_Recieved_Message(List<byte> Data_List)
        {

            // Each branch below fills both fields. Only the final event branch leaves Result
            // untouched.
            Process_Message_Result Result = new Process_Message_Result();
            // First check if it s version information 
            if (Send_Load_Version_Command)
            {
                // Try to parse data as version information 
                if (Process_Recieved_Version_Information(Data_List))
                {
                    Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.SUCCSESSFULLY_FINISHED;
                    Result.Text_Result = "The Device Is Connected";
                    Device_Connection_Status = (int)DEVICE_CONNECTION_STATUS.DIRECT_CONNECTED;
                }
                else
                {
                    // Error , still need to wait to another message 
                    Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.STILL_PROCESSING;
                    Result.Text_Result = "";
                }
            }
            else
                if (Send_Load_Global_Parameters_Command)
            {
                // Try to parse data as global parameters data 
                if (Process_Recieved_Can_Engine_Global_Settings(Data_List))
                {
                    Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.SUCCSESSFULLY_FINISHED_DATA_LOADED;
                    Result.Text_Result = "Succsessfully Finished To Load Global Parameters From Device.";
                }
                else
                {
                    // Error , still need to wait to another message 
                    Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.STILL_PROCESSING;
                    Result.Text_Result = "";
                }
            }
            else
                    if (Send_Load_Parameters_Command)
            {
                // Try to parse data as can engine parameter 
                // We wait to sevaral messages, so it s a little bit more complicated 
                if (Process_Recieved_Can_Engine_Parameters(Data_List))
                {
                    Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.SUCCSESSFULLY_FINISHED_DATA_LOADED;
                    Result.Text_Result = "Succsessfully Finished To Load Parameters From Device.";
                }
                else
                    if (Enet3_Manager.Is_Special_Nck_Recieved(IS_ZALTAZO()))
                {
                    // Nck was revieved 
                    Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.ERROR_PROCESSING;
                    Result.Text_Result = "Have No Parameters Stored In Device.";
                }
                else
                {
                    // Error , still need to wait to another message 
                    Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.STILL_PROCESSING;
                    Result.Text_Result = "";
                }

            }
            else
            if (Send_Update_Parameters_Command)
            {
                // just test for ack/Nck from device
                if (Enet3_Manager.Is_Special_Ack_Recieved(IS_ZALTAZO()))
                {

                    Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.SUCCSESSFULLY_FINISHED;
                    Result.Text_Result = "Succsessfully Finished To Send Parameters.";
                }
                else
                    if (Enet3_Manager.Is_Special_Nck_Recieved(IS_ZALTAZO()))
                {
                    // Nck was revieved 
                    Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.ERROR_PROCESSING;
                    Result.Text_Result = "Have Not Enough Room In Flash To Save All Parameters.";
                }
                else
                {
                    // Error , still need to wait to another message 
                    Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.STILL_PROCESSING;
                    Result.Text_Result = "";
                }
            }
            else
            if (Send_Update_Global_Parameters_Command)
            {
                // just test for ack/Nck from device
                if (Enet3_Manager.Is_Special_Ack_Recieved(IS_ZALTAZO()))
                {

                    Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.SUCCSESSFULLY_FINISHED;
                    Result.Text_Result = "Succsessfully Finished To Send Global Parameters.";
                }
                else
                    if (Enet3_Manager.Is_Special_Nck_Recieved(IS_ZALTAZO()))
                {
                    // Nck was revieved 
                    Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.ERROR_PROCESSING;
                    Result.Text_Result = "There Was An Error In The Global Parameters Data.";
                }
                else
                {
                    // Error , still need to wait to another message 
                    Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.STILL_PROCESSING;
                    Result.Text_Result = "";
                }
            }
            else
                if (Send_Delete_Parameter_Command)
            {
                // just test for ack/Nck from device
                if (Enet3_Manager.Is_Special_Ack_Recieved(IS_ZALTAZO()))
                {

                    Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.SUCCSESSFULLY_FINISHED;
                    Result.Text_Result = "Succsessfully Finished To Delete Parameter/s.";
                }
                else
                {
                    // Error , still need to wait to another message 
                    Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.STILL_PROCESSING;
                    Result.Text_Result = "";
                }
            }
            else
                            if (Send_Set_To_Defaults_Command)
            {
            // just test for ack/Nck from device
            if (Enet3_Manager.Is_Special_Ack_Recieved(IS_ZALTAZO()))
            {

                Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.SUCCSESSFULLY_FINISHED;
                Result.Text_Result = "Succsessfully Finished To Set Global Parameters To There Defaults.";
            }
            else
            {
                // Error , still need to wait to another message 
                Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.STILL_PROCESSING;
                Result.Text_Result = "";
            }
        }
            else
                                if (Send_Do_Reset_Command)
            {
                // just test for ack/Nck from device
                if (Enet3_Manager.Is_Message_Is_ACK_Message())
                {

                    Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.SUCCSESSFULLY_FINISHED;
                    Result.Text_Result = "Succsessfully Finished To Preform Reset To Device.";
                }
                else
                {
                    // Error , still need to wait to another message 
                    Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.STILL_PROCESSING;
                    Result.Text_Result = "";
                }
            }
            else
                if (Send_Get_Diagnostic_Command)
            {
                    // Try to parse data as diagnostic message 
                    if (Process_Recieved_Diagnostic_Message(Data_List))
                    {
                        Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.SUCCSESSFULLY_FINISHED_DATA_LOADED;
                        Result.Text_Result = "";
                    }
                    else
                    {
                        // Error , still need to wait to another message 
                        Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.STILL_PROCESSING;
                        Result.Text_Result = "";
                    }
                }
            else
                    if (Send_Read_Device_Logger_Command)
            {
                // Try to parse data as logger events 
                // We may wait to sevaral messages, so it s a little bit more complicated 
                if (Process_Recieved_Device_Logger_Events(Data_List))
                {
                    Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.SUCCSESSFULLY_FINISHED_DATA_LOADED;
                    Result.Text_Result = "Succsessfully Finished To Read Device Logger.";
                }
                else
                    if (Enet3_Manager.Is_Special_Nck_Recieved(IS_ZALTAZO()))
                {
                    // Nck was revieved 
                    Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.ERROR_PROCESSING;
                    Result.Text_Result = "Have No Logger Events Stored In Device.";
                }
                else
                {
                    // Error , still need to wait to another message 
                    Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.STILL_PROCESSING;
                    Result.Text_Result = "";
                }

            }
            else
                            if (Send_Delete_Device_Logger_Command)
            {
                // just test for ack/Nck from device
                if (Enet3_Manager.Is_Special_Ack_Recieved(IS_ZALTAZO()))
                {
                    Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.SUCCSESSFULLY_FINISHED;
                    Result.Text_Result = "Succsessfully Finished To Delete Device Logger.";
                }
                else
                {
                    // Error , still need to wait to another message 
                    Result.Message_Result = (int)PROCESSING_MESSAGE_RESULT.STILL_PROCESSING;
                    Result.Text_Result = "";
                }
            }
            else
                        if (Process_Recieved_Can_Engine_Parameters_Events(Data_List))
            {
                // This is a parameters event publish from the device , just reset communication 
                Enet3_Manager.Reset_Communication();
            }
            //---------------
            return Result;
        }

        /// <summary>
        /// Returns true only when the frame carries the version message ID and parses to at least
        /// four bytes. The Ack is sent on an ID match, even if parsing then fails.
        /// </summary>
        bool Process_Recieved_Version_Information(List<byte> Data_List)
        {
            Incoming_Message_Parser Parser = new Incoming_Message_Parser();
            string SV = "";
            string HV = "";
            // Prefix shown in front of the version numbers on the status label.
            string Ver_Message = "FD IDATA2E1";

            if (Parser.Check_If_Message_Is_Match(ENET3_MESSAGES_IDS.GET_DEVICE_VERSION_DEFINITION_MESSAGE, Data_List, IS_ZALTAZO()))
            {
                // Send Back Ack 
                Enet3_Manager.Send_Ack_Or_Nck(PortConection, true);
                // Is this a version message 
                if (Parser.Try_To_Parse_Message(Data_List, false, IS_ZALTAZO()))
                    if (Parser.Binary_Result_List.Count >= 4)
                    {
                        // Bytes 0 and 1 form the software version and bytes 2 and 3 the hardware
                        // version, with the minor part padded to two digits. For example, bytes 1,
                        // 7, 3, 0 give "SV: 1.07 , HV: 3.00".
                        SV = Parser.Binary_Result_List[0].ToString() + "." + Parser.Binary_Result_List[1].ToString("00");
                        HV = Parser.Binary_Result_List[2].ToString() + "." + Parser.Binary_Result_List[3].ToString("00");
                        Version_Status_Label.Text = Ver_Message + " SV: " + SV + " , HV: " + HV;
                        Device_Connection_Status = (int)DEVICE_CONNECTION_STATUS.DIRECT_CONNECTED;
                        Set_Button_States(false);
                        // Clears Send_Load_Version_Command among the others, so later frames are
                        // no longer treated as version replies.
                        Reset_Communication_Variabels();
                        return true;
                    }
            }
            return false;
        }

        /// <summary>
        /// Collects parameter frames into Recieved_Messages_List and returns true only after the
        /// last frame has been decoded into the grid. Every earlier frame, and every Ack, returns
        /// false so the caller keeps waiting.
        /// </summary>
        bool Process_Recieved_Can_Engine_Parameters(List<byte> Data_List)
        {
            // When the device acknowledges the load request, the Ack is answered and false is
            // returned. The caller can then check the same frame for a Nck.
            if (Enet3_Manager.Is_Special_Ack_Recieved(IS_ZALTAZO()))
            {
                Enet3_Manager.Send_Ack_Or_Nck(PortConection, true); // just send Ack back 
            }
            // Data should be a parameters message 
            else
            {
                // Create A Parser 
                Incoming_Message_Parser Parser = new Incoming_Message_Parser();
                // Is this a parameters message 
                if (Parser.Check_If_Message_Is_Match(ENET3_MESSAGES_IDS.PARAMETERS_MESSAGE, Data_List, IS_ZALTAZO()))
                {
                    // Just Send Ack 
                    Enet3_Manager.Send_Ack_Or_Nck(PortConection, true);
                    // Reset The Time For Timeout 
                    Last_Time_Send_Message_To_Device = DateTime.Now;
                    // note we have got a responose and we reset the retries 
                    Send_Command_Total_Retries = 0;

                    // Add Message into the messages list 
                    List<byte> Message_Copy = new List<byte>();
                    // The frame is copied element by element, so later reuse of Data_List by the
                    // caller does not change the stored frame.
                    for (int i = 0; i < Data_List.Count; i++)
                        Message_Copy.Add(Data_List[i]);
                    // Frames are stored raw and parsed again only when the last one arrives. Their
                    // order in the list is their arrival order.
                    Recieved_Messages_List.Add(Message_Copy);

                    // Check if this is the last message 
                    if (Parser.Is_Last_Message > 0)
                    {
                        // Copy All Data From All the Messages Into One List 
                        List<byte> All_Messages_Data = new List<byte>();
                        // Index advances through All_Messages_Data as each field is read. Every
                        // record is a fixed 38 bytes: 2+4+4+4+2+1+4+4+4+2+2+1+4. Two parameters,
                        // for example, take 76 bytes.
                        int Index = 0;
                        // The same parser instance decodes every stored frame in turn, and its
                        // Binary_Result_List payload is appended. Payloads are therefore joined in
                        // arrival order before the fixed-size records are read.
                        for (int i = 0; i < Recieved_Messages_List.Count; i++)
                        {
                            Parser.Try_To_Parse_Message(Recieved_Messages_List[i], true, IS_ZALTAZO());
                            All_Messages_Data.AddRange(Parser.Binary_Result_List);
                        }
                        // Parse Data Into Parameter objects 
                        if (All_Messages_Data.Count > 0)
                        {
                            // If all payloads are empty, no list is built and the method falls
                            // through to return false.
                            List<CAN_Engine_Parameter_Object> Params_List = new List<CAN_Engine_Parameter_Object>();
                            // The loop runs until the bytes run out. It assumes All_Messages_Data
                            // holds a whole number of 38-byte records.
                            while (Index < All_Messages_Data.Count)
                            {
                                CAN_Engine_Parameter_Object Param = new CAN_Engine_Parameter_Object();
                                // Each Global_Functions getter reads from Index and moves it
                                // forward by its field width. The assignment order below must
                                // match the device's record layout exactly.
                                Param.Parameter_ID = Global_Functions.Get_UINT16(All_Messages_Data, ref Index);
                                Param.Header_ID = Global_Functions.Get_UINT32(All_Messages_Data, ref Index);
                                Param.Parameter_Valid_Start_Range = Global_Functions.Get_INT32(All_Messages_Data, ref Index);
                                Param.Parameter_Valid_End_Range = Global_Functions.Get_INT32(All_Messages_Data, ref Index);
                                Param.Start_Bit = Global_Functions.Get_UINT16(All_Messages_Data, ref Index);
                                Param.Bit_Count = Global_Functions.Get_BYTE(All_Messages_Data, ref Index);
                                Param.Multiplying = Global_Functions.Get_UINT32(All_Messages_Data, ref Index);
                                Param.Divide = Global_Functions.Get_UINT32(All_Messages_Data, ref Index);
                                Param.Offset = Global_Functions.Get_INT32(All_Messages_Data, ref Index);
                                Param.Filter_Mask = Global_Functions.Get_UINT16(All_Messages_Data, ref Index);
                                Param.Filter_Value = Global_Functions.Get_UINT16(All_Messages_Data, ref Index);
                                Param.Parameter_Flags = Global_Functions.Get_BYTE(All_Messages_Data, ref Index);
                                Param.Trigger_Active_Value = Global_Functions.Get_INT32(All_Messages_Data, ref Index);
                                Params_List.Add(Param);
                            }
                            // Update List In Gui 
                            Add_CAN_Engine_Parameters_To_Grid(Params_List);
                            // True hands the caller SUCCSESSFULLY_FINISHED_DATA_LOADED.
                            // Recieved_Messages_List is left filled here and is cleared only by
                            // Reset_Communication_Variabels.
                            return true;
                        }
                    }
                }
            }
            // Non-matching frames, frames that are not last, and an empty combined payload all end
            // here.
            return false;
        }


        /// <summary>
        /// Works like the parameter collector, but the payload has variable length. One count byte
        /// is followed by that many events, and each event carries its own snapshot length.
        /// </summary>
        bool Process_Recieved_Device_Logger_Events(List<byte> Data_List)
        {
            // A device Ack is answered and false is returned, so the caller can test the frame for
            // a Nck instead.
            if (Enet3_Manager.Is_Special_Ack_Recieved(IS_ZALTAZO()))
            {
                Enet3_Manager.Send_Ack_Or_Nck(PortConection, true); // just send Ack back 
            }
            // Data should be a logger snapshot message 
            else
            {
                Incoming_Message_Parser Parser = new Incoming_Message_Parser();
                // Is this a logger snapshot message 
                if (Parser.Check_If_Message_Is_Match(ENET3_MESSAGES_IDS.LOGGER_SNAPSHOT, Data_List, IS_ZALTAZO()))
                {
                    // Send Ack 
                    Enet3_Manager.Send_Ack_Or_Nck(PortConection, true);
                    // Reset The Time For Timeout 
                    Last_Time_Send_Message_To_Device = DateTime.Now;
                    // note we got a response and reset the retries 
                    Send_Command_Total_Retries = 0;
                    // Add Message 
                    List<byte> Message_Copy = new List<byte>();
                    for (int i = 0; i < Data_List.Count; i++)
                        Message_Copy.Add(Data_List[i]);
                    // Logger frames go into their own list, separate from the parameter frames.
                    Logger_Data_Messages_List.Add(Message_Copy);
                    // Check if this is the last message 
                    if (Parser.Is_Last_Message > 0)
                    {
                        // Copy All Data From All the Messages Into One List 
                        List<byte> All_Messages_Data = new List<byte>();
                        int Index = 0;
                        // Each stored frame is parsed again in arrival order, and its payload
                        // bytes are appended to one buffer.
                        for (int i = 0; i < Logger_Data_Messages_List.Count; i++)
                        {
                            Parser.Try_To_Parse_Message(Logger_Data_Messages_List[i], true, IS_ZALTAZO());
                            All_Messages_Data.AddRange(Parser.Binary_Result_List);
                        }
                        // The stored frames are cleared as soon as their bytes have been joined,
                        // so a later logger read starts with an empty list.
                        Logger_Data_Messages_List.Clear();
                        // Parse Data 
                        if (All_Messages_Data.Count > 0)
                        {
                            List<Device_Logger_Event_Object> Events_List = new List<Device_Logger_Event_Object>();
                            // Flow: Count Byte + packed events 
                            byte Events_Count = Global_Functions.Get_BYTE(All_Messages_Data, ref Index);

                            // Each event has a fixed 13-byte header of 1+1+1+4+4+2 bytes, followed
                            // by Snapshot_Data_Len data bytes. For example, a count byte of 2 with
                            // snapshot lengths 10 and 0 uses 1 + 23 + 13 = 37 bytes.
                            for (int Curr_Idx = 0; Curr_Idx < Events_Count; Curr_Idx++)
                            {
                                Device_Logger_Event_Object Event_Object = new Device_Logger_Event_Object();
                                Event_Object.Slot_Index               = Global_Functions.Get_BYTE(All_Messages_Data, ref Index);
                                Event_Object.Is_Locked                = Global_Functions.Get_BYTE(All_Messages_Data, ref Index);
                                Event_Object.Trigger_Type             = Global_Functions.Get_BYTE(All_Messages_Data, ref Index);
                                Event_Object.Time_Zero_Timestamp_Min  = Global_Functions.Get_UINT32(All_Messages_Data, ref Index);
                                Event_Object.Event_Sequence_Number    = Global_Functions.Get_UINT32(All_Messages_Data, ref Index);
                                Event_Object.Snapshot_Data_Len        = Global_Functions.Get_UINT16(All_Messages_Data, ref Index);


                                // The snapshot length read just above sets how many bytes belong
                                // to this event. The next event starts right after them.
                                for (int ByteIdx = 0; ByteIdx < Event_Object.Snapshot_Data_Len; ByteIdx++)
                                    Event_Object.Snapshot_Data.Add(Global_Functions.Get_BYTE(All_Messages_Data, ref Index));


                                Events_List.Add(Event_Object);
                            }


                            // If the payload is not empty, the method returns true even when the
                            // count byte is zero and no events were decoded.
                            Add_Device_Logger_Events_To_Grid(Events_List);
                            return true;




                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Returns true after one matching frame parses to a non-empty payload. The decoding into
        /// fields is done by Update_Params_Values on the settings object.
        /// </summary>
        bool Process_Recieved_Can_Engine_Global_Settings(List<byte> Data_List)
        {
            Incoming_Message_Parser Parser = new Incoming_Message_Parser();
            // Data should be a global parameters message 
            if (Parser.Check_If_Message_Is_Match(ENET3_MESSAGES_IDS.GLOBAL_PARAMETERS_MESSAGE, Data_List, IS_ZALTAZO()))
            {
                // Send Ack Back 
                Enet3_Manager.Send_Ack_Or_Nck(PortConection, true);
                // Verify Data 
                if (Parser.Try_To_Parse_Message(Data_List, false, IS_ZALTAZO()))
                    if (Parser.Binary_Result_List.Count > 0)
                    {
                        // Create Global Settings Object 
                        Device_Global_Settings_Object Settings = new Device_Global_Settings_Object();
                        // Update Its Values 
                        Settings.Update_Params_Values(Parser.Binary_Result_List);
                        // Update Gui 
                        Set_Global_Parameters_Values_On_Gui_From_Object(Settings);
                        return true;
                    }
            }
            // Not a global parameters message 
            return false;
        }


        /// <summary>
        /// A matching frame with at least four payload bytes opens the diagnostic dialog with those
        /// four values, in payload order.
        /// </summary>
        bool Process_Recieved_Diagnostic_Message(List<byte> Data_List)
        {
            Incoming_Message_Parser Parser = new Incoming_Message_Parser();
            if (Parser.Check_If_Message_Is_Match(ENET3_MESSAGES_IDS.COMMUNICATIONS_STATUS_REPORT, Data_List, IS_ZALTAZO()))
            {
                // Send Ack Back 
                Enet3_Manager.Send_Ack_Or_Nck(PortConection, true);
                // Verify Data 
                if (Parser.Try_To_Parse_Message(Data_List, false, IS_ZALTAZO()))
                    if (Parser.Binary_Result_List.Count >= 4)
                    {
                        // Communication state is cleared and the buttons reset before the dialog
                        // is shown. The pending diagnostic command therefore ends even if the
                        // dialog stays open.
                        Reset_Communication_Variabels();
                        Set_Button_States(false);
                        using Diagnostic_Dlg Hlr = new Diagnostic_Dlg(Parser.Binary_Result_List[0],
                                                                Parser.Binary_Result_List[1],
                                                                Parser.Binary_Result_List[2],
                                                                Parser.Binary_Result_List[3]);
                        // The dialog is themed before it is shown, and the using declaration
                        // disposes it when the enclosing block ends.
                        Theme_Manager.Apply(Hlr);
                        DialogHelper.ShowCentered(Hlr, this);
                        return true;
                    }
            }
            // Not a diagnostic message 
            return false;
        }

        /// <summary>
        /// Handles value reports the device sends on its own, with no command pending. Payloads
        /// collect in Params_Events_Data_List until a last frame arrives, and each record then
        /// fills or updates one row of the events grid.
        /// </summary>
        bool Process_Recieved_Can_Engine_Parameters_Events(List<byte> Data_List)
        {

            Incoming_Message_Parser Parser = new Incoming_Message_Parser();
            // Any of the four event message IDs is accepted. Is_Last_Message and
            // Current_Message_Type used below come from this matching step.
            if (Parser.Check_If_Message_Is_Match(ENET3_MESSAGES_IDS.USAGE_VALUE_EVENT_UINT8, Data_List, IS_ZALTAZO()) ||
                Parser.Check_If_Message_Is_Match(ENET3_MESSAGES_IDS.USAGE_VALUE_EVENT_UINT16, Data_List, IS_ZALTAZO()) ||
                Parser.Check_If_Message_Is_Match(ENET3_MESSAGES_IDS.USAGE_VALUE_EVENT_INT8, Data_List, IS_ZALTAZO()) ||
                Parser.Check_If_Message_Is_Match(ENET3_MESSAGES_IDS.USAGE_VALUE_EVENT_INT16, Data_List, IS_ZALTAZO()))
            {
                Enet3_Manager.Send_Ack_Or_Nck(PortConection, true);
                // Try To Parse Data 
                if (Parser.Try_To_Parse_Message(Data_List, true, IS_ZALTAZO()))
                {
                    // Params_Events_Data_List is created in On_Load and persists across frames. A
                    // burst can therefore span several calls before it is decoded.
                    Params_Events_Data_List.AddRange(Parser.Binary_Result_List);
                    // Is this is the last message 
                    if (Parser.Is_Last_Message > 0)
                    {
                        // One struct instance is reused for every record, and all of its fields
                        // are overwritten on each pass.
                        Param_Result_Struct Param_Result = new Param_Result_Struct();
                        // Parse all data 
                        int Index = 0;
                        // The UINT8 and UINT16 event types carry unsigned values.
                        bool Is_Unsigned_Event = Parser.Current_Message_Type == ENET3_MESSAGES_IDS.USAGE_VALUE_EVENT_UINT8 ||
                                                 Parser.Current_Message_Type == ENET3_MESSAGES_IDS.USAGE_VALUE_EVENT_UINT16;
                        // A record is a 2-byte ID, a 1-byte size and a value of 1, 2 or 4 bytes.
                        // For example, size 2 makes a 5-byte record, while a size of 3 still reads
                        // 4 value bytes.
                        while (Index < Params_Events_Data_List.Count)
                        {
                            Param_Result.Param_ID = Global_Functions.Get_UINT16(Params_Events_Data_List, ref Index);
                            Param_Result.Param_Size = Global_Functions.Get_BYTE(Params_Events_Data_List, ref Index);
                            // The timestamp is the local time at decoding, not a time sent by the
                            // device. All records in one burst get nearly the same value.
                            Param_Result.Last_Update_Time = Global_Functions.Get_Time_In_Long_Format();
                            Param_Result.Param_Name = Get_Parameter_Name_From_Parameter_ID(Param_Result.Param_ID);
                            // Values are widened to long. A size of 1 reads a byte, a size of 2
                            // reads a 16-bit value, unsigned for the unsigned event types and
                            // signed for the others, and any other size reads 4 bytes as an int32.
                            if (Param_Result.Param_Size == 1)
                            {
                                // In a signed event the byte 0xFF becomes -1. In an unsigned event
                                // it becomes 255.
                                Param_Result.Param_Last_Value = Is_Unsigned_Event ? Global_Functions.Get_BYTE(Params_Events_Data_List, ref Index) : (long)Global_Functions.Get_SBYTE(Params_Events_Data_List, ref Index);
                            }
                            else
                                if (Param_Result.Param_Size == 2)
                            {
                                Param_Result.Param_Last_Value = Is_Unsigned_Event ? Global_Functions.Get_UINT16(Params_Events_Data_List, ref Index) : (long)Global_Functions.Get_INT16(Params_Events_Data_List, ref Index);
                            }
                            else
                            {
                                Param_Result.Param_Last_Value = Global_Functions.Get_INT32(Params_Events_Data_List, ref Index);
                            }

                            DataGridViewRow Param_Row = null;
                            // Hex display formats the widened long. A negative value such as -1
                            // therefore shows as FFFFFFFFFFFFFFFF.
                            string ValueStr = Show_Values_In_Hex_Format.Checked
                                ? Param_Result.Param_Last_Value.ToString("X")
                                : Param_Result.Param_Last_Value.ToString();

                            // Try to find existing row by Param ID 
                            if (!Always_Add_Parameter_Event_CheckBox.Checked)
                            {
                                // With the always-add box checked, no lookup happens and every
                                // record gets a new row, so one parameter can appear many times.
                                Param_Row = Get_Parameter_Event_Row_From_Parameter_ID(Param_Result.Param_ID);
                            }

                            // No existing row for this ID, or always-add is on, so a new row is
                            // created.
                            if (Param_Row == null)
                            {
                                // New parameter - add row 
                                int NewRowIndex = Parameters_Events_Grid.Rows.Add();
                                // The ID cell is written in hex. For example, ID 26 shows as "1A".
                                Param_Row = Parameters_Events_Grid.Rows[NewRowIndex];

                                Param_Row.Cells[APP_CONST.EVENT_PARAM_ID_COL].Value = Param_Result.Param_ID.ToString("X");
                                Param_Row.Cells[APP_CONST.EVENT_PARAM_NAME_COL].Value = Param_Result.Param_Name;
                                Param_Row.Cells[APP_CONST.EVENT_PARAM_LAST_VALUE_COL].Value = ValueStr;
                                Param_Row.Cells[APP_CONST.EVENT_PARAM_LAST_UPDATE_TIME_STAMP_COL].Value = Param_Result.Last_Update_Time;
                                Param_Row.Cells[APP_CONST.EVENT_PARAM_REPORT_TYPE_COL].Value = Global_Functions.Get_Parameter_Report_Type_Name(Parser.Current_Message_Type);

                                // Moving the current cell to the new row keeps the latest added
                                // parameter selected in the grid.
                                Parameters_Events_Grid.CurrentCell = Parameters_Events_Grid.Rows[Param_Row.Index].Cells[APP_CONST.EVENT_PARAM_ID_COL];
                                // Shows the number of rows, which counts repeated rows when
                                // always-add is on.
                                Total_Parameters_Event_Count_Label.Text = Parameters_Events_Grid.RowCount.ToString();
                            }
                            else
                            {
                                // Known parameter - update existing row 
                                Param_Row.Cells[APP_CONST.EVENT_PARAM_LAST_VALUE_COL].Value = ValueStr;
                                Param_Row.Cells[APP_CONST.EVENT_PARAM_LAST_UPDATE_TIME_STAMP_COL].Value = Param_Result.Last_Update_Time;
                                Param_Row.Cells[APP_CONST.EVENT_PARAM_REPORT_TYPE_COL].Value = Global_Functions.Get_Parameter_Report_Type_Name(Parser.Current_Message_Type);
                            }
                            // The theme styling is applied first, so the message-type color set
                            // next overrides its foreground.
                            Theme_Manager.Apply_To_Grid_Row(Param_Row, false, false);
                            Param_Row.DefaultCellStyle.ForeColor = Global_Functions.Get_Parameter_Row_Color_According_To_Message_Type(Parser.Current_Message_Type);
                        }
                        // The buffer is cleared only after every record has been shown, so the
                        // next burst starts at offset zero.
                        Parameters_Events_Grid.Refresh();
                        Params_Events_Data_List.Clear();
                        return true;
                    }
                }
            }
            return false;
        }





        #region Version Upgrade


        /// <summary>
        /// Handles only 4-byte replies. Bytes 1 and 2 form a 16-bit value: 0xFFFD starts the
        /// transfer, 0xFFFF ends it, and any other value is passed on as the block number. Replies
        /// of any other length are left unhandled.
        /// </summary>
        void Process_Recieved_Version_Upgrade_Message()
        {
            // For Now All Responses Should Be Nck,nck(block number),as are nck response from the gv50 
            if (Enet3_Manager.Incoming_Data_Buffer.Count == 4)
            {
                // Check If The Message Is Nck 
                ushort Nck_Value = (ushort)((Enet3_Manager.Incoming_Data_Buffer[1]) << 8);
                // High byte first. For example, bytes 1 and 2 equal to 0x00 and 0x05 give block
                // number 5.
                Nck_Value |= Enet3_Manager.Incoming_Data_Buffer[2];
                // Clear communication 
                Enet3_Manager.Reset_Communication();

                // Check If The Device Asks To Start The Upgrade 
                if (Nck_Value == 0xFFFD)
                {

                    // The device has asked for the upgrade to start, so the first block chosen
                    // from that value is sent at once. No progress is shown yet.
                    Set_Button_States(true);
                    Status_Label.Text = "Start Version Upgrade";
                    // Start Updgrade Process 
                    Enet3_Manager.Send_Version_Upgrade_Array(VERSION_UPGRADE.Get_Block_Data(Nck_Value, Vesrion_Upgrade_Section_Name),
                                                             PortConection);
                    return;
                }
                // Check If This Is Last Block Is Done 
                if (Nck_Value == 0xFFFF)
                {
                    // Reset Communication Variabels 
                    Reset_Communication_Variabels();
                    // When the last block is done, the upgrade state is stopped and the port is
                    // disconnected before the success message appears.
                    Enet3_Manager.Stop_Version_Upgrade();
                    // Disconnect From Device 
                    On_Disconnect_Button_Click(null, null);
                    // Show Message 
                    MessageBox.Show("Version Upgrade Completed Successfully.",
                                    "AIS220 Device Monitor",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Information);
                    return;
                }
                // Send Next Block Data 
                Enet3_Manager.Send_Version_Upgrade_Array(VERSION_UPGRADE.Get_Block_Data(Nck_Value, Vesrion_Upgrade_Section_Name),
                                                             PortConection);
                // Progress is computed from the requested block number and the section chosen in
                // the version combo. The fractional part is dropped by the int cast.
                int Progress_Percentage = (int)VERSION_UPGRADE.Calculate_Progress_Percentage(Nck_Value, Vesrion_Upgrade_Section_Name, IS_FD_DEVICE());
                Progress_Status_Bar.Value = Progress_Percentage;
                Status_Label.Text = Progress_Percentage.ToString() + " % ";
            }
        }

        #endregion


        /// <summary>
        /// Closes the port, stops the polling timer, clears exchange state and returns the buttons
        /// to the disconnected layout. If any step throws, the steps after it are skipped and the
        /// error text is shown.
        /// </summary>
        void Do_Disconnect_Operations()
        {

            try
            {
                // Close Port 
                if (PortConection.IsOpen)
                    PortConection.Close();
                // Stopping the timer keeps it from driving further sends after the port is closed.
                Communication_Timer.Stop();
                Reset_Communication_Variabels();
                // Enable Buttons 
                ConnectButton.Enabled = true;
                ComComboBox.Enabled = true;
                Star_Link_Type_Combo.Enabled = true;
                DisconnectButton.Enabled = false;
                Send_Params_Button.Enabled = false;
                Get_Diagnostic_From_Device_Button.Enabled = false;
                Load_Parameters_Button.Enabled = false;
                Send_Global_Parameters.Enabled = false;
                Start_Burn_Button.Enabled = false;
                Load_Global_Parameters.Enabled = false;
                Do_Reset_Button.Enabled = false;
                Set_Globals_Params_To_Defult.Enabled = false;
                // Allows the one-time baud switch in Check_If_Need_To_Change_BaudRate again on the
                // next connection.
                Is_Can_Change_BaudRate = true;
                Progress_Status_Bar.Visible = false;
                Progress_Status_Bar.Value = 0;
                Version_Status_Label.Text = "";
                // The status is set before Update_Status_Label runs, so the label reads
                // "Disconnected".
                Device_Connection_Status = (int)DEVICE_CONNECTION_STATUS.DISCONNECTED;
                Update_Status_Label();
            }
            catch (Exception Err)
            {
                // Show Message 
                MessageBox.Show(Err.Message,
                                "AIS220 Device Monitor Error",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);
            }
        }





        /// <summary>
        /// Called after every completed or failed exchange. It empties the command and frame lists,
        /// zeroes the counters and clears every pending-command flag, so the next frame is matched
        /// against no command until a new one is set.
        /// </summary>
        void Reset_Communication_Variabels()
        {
            // Reset Commands List 
            if (Commands_List == null)
                Commands_List = new List<string>();
            else
                Commands_List.Clear();
            // Reset Messages List 
            if (Recieved_Messages_List == null)
                Recieved_Messages_List = new List<List<byte>>();
            else
                Recieved_Messages_List.Clear();
            // Reset Logger Messages List 
            if (Logger_Data_Messages_List == null)
                Logger_Data_Messages_List = new List<List<byte>>();
            else
                Logger_Data_Messages_List.Clear();
            // Reset Variabels 
            Commands_List_Position = 0;
            Send_Command_Total_Retries = 0;
            Total_Messages_Recieved_Counter = 0;
            // A null timestamp makes the next Is_Can_Start_Send_Message call return true at once,
            // without waiting for the timeout.
            Last_Time_Send_Message_To_Device = null;

            // Reset Send Commands 
            Send_Version_Upgrade_Command = false;
            // With all flags false, Process_Recieved_Message falls through to the parameter-event
            // handler for every frame.
            Send_Load_Version_Command = false;
            Send_Update_Parameters_Command = false;
            Send_Load_Parameters_Command = false;
            Send_Delete_Parameter_Command = false;
            Send_Update_Global_Parameters_Command = false;
            Send_Load_Global_Parameters_Command = false;
            Send_Set_To_Defaults_Command = false;
            Send_Do_Reset_Command = false;
            Send_Get_Diagnostic_Command = false;
            Send_Read_Device_Logger_Command = false;
            Send_Delete_Device_Logger_Command = false;
            //
            Update_Status_Label();
        }


        /// <summary>
        /// Shows the connection state. The received-message count is appended only when both the
        /// counter and the command list are non-zero.
        /// </summary>
        void Update_Status_Label()
        {
            if (Device_Connection_Status == (int)DEVICE_CONNECTION_STATUS.DIRECT_CONNECTED)
            {
                string Message_Text = Total_Messages_Recieved_Counter > 0 && Commands_List.Count > 0
                    ? ", Total Messages Received: " + Total_Messages_Recieved_Counter.ToString()
                    : "";
                if (IS_FD_DEVICE())
                {
                    // On the FD device the label reports 9600 when the port runs at 9600, and
                    // 57600 for any other rate.
                    if (PortConection.BaudRate == 9600)
                        Status_Label.Text = "Connected (Baud Rate 9600) " + Message_Text;
                    else
                        Status_Label.Text = "Connected (Baud Rate 57600) " + Message_Text;
                }
                else
                    Status_Label.Text = "Connected " + Message_Text;
            }
            else
                Status_Label.Text = "Disconnected";
        }
        /// <summary>
        /// Switches the port between 9600 and 57600 at most once per connection, and returns true
        /// when the port has reopened at the new rate. If reopening throws, the error is swallowed,
        /// the flag stays set and false is returned.
        /// </summary>
        bool Check_If_Need_To_Change_BaudRate()
        {
            // This function is dedicated to the FD_IDATA device if he does not response to Enet1 command. 
            // we will change BaudRate a single time , to check if the device message processor 
            // is turned off 
            if (IS_FD_DEVICE() && Is_Can_Change_BaudRate)
            {
                try
                {
                    // The port must be closed before BaudRate is changed and reopened, so the new
                    // rate takes effect on a fresh open.
                    if (PortConection.IsOpen)
                        PortConection.Close();
                    // Set BaudRate Not Matter What It Was 
                    if (PortConection.BaudRate == 9600)
                        PortConection.BaudRate = 57600;
                    else
                        PortConection.BaudRate = 9600;
                    PortConection.Open();
                    // Cleared only after a successful open. Do_Disconnect_Operations and On_Load
                    // set it back to true.
                    Is_Can_Change_BaudRate = false;
                    return true;
                }
                catch { }
            }
            return false;

        }
        /// <summary>
        /// Rate-limits sends. It returns true when no send is recorded or when at least the
        /// configured timeout has passed since the last one, and in both cases it restarts the
        /// clock.
        /// </summary>
        bool Is_Can_Start_Send_Message()
        {
            if (Last_Time_Send_Message_To_Device == null)
            {
                Last_Time_Send_Message_To_Device = DateTime.Now;
                return true;
            }
            // The cast is safe because the null case returned above.
            TimeSpan Span = DateTime.Now.Subtract((DateTime)Last_Time_Send_Message_To_Device);
            // The elapsed time is cut to whole milliseconds, so 999.9 ms counts as 999.
            if (((int)Span.TotalMilliseconds) >= APP_CONST.MAX_TIMEOUT_TO_WAIT_FOR_MESSAGE_RESPONE)
            {
                Last_Time_Send_Message_To_Device = DateTime.Now;
                return true;
            }
            return false;
        }
        public Main_Form_Dlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Always false, so every parser and Ack check in this file is called with false.
        /// </summary>
        bool IS_ZALTAZO()
        {
            return false;
        }

        /// <summary>
        /// Always true, so the baud-rate switch and the baud text on the status label are always
        /// active.
        /// </summary>
        bool IS_FD_DEVICE()
        {
            return true;
        }

        bool IS_SEND_DATA_BINARY()
        {
            return true;
        }

        byte GET_DEVICE_ID()
        {
            return 0x01;
        }

        ushort GET_ENET_MESSAGE_MAX_SIZE()
        {
            return 1000;
        }
        #region Event Funcitons

        /// <summary>
        /// The flag is checked by Check_If_Can_Load_New_Settings_To_GUI and cleared after a
        /// successful save.
        /// </summary>
        void Set_Have_Change_In_Settings()
        {
            IS_HAVE_CHANGE_IN_SETTINGS = true;
        }


        void Reset_Have_Change_In_Settings()
        {
            IS_HAVE_CHANGE_IN_SETTINGS = false;
        }

        /// <summary>
        /// Any edit in the global settings grid marks the settings as unsaved. The handler is
        /// attached in On_Load.
        /// </summary>
        void On_Device_Global_Settings_Grid_Parameter_Value_Changed(object Sender,
                                                                    Global_Settings_Grid_User_Ctrl.Global_Settings_Parameter_Changed_EventArgs E)
        {
            Set_Have_Change_In_Settings();
        }

        void On_Exit_Button_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        void On_Resize(object sender, EventArgs e)
        {

        }

        void On_Save_Button_Click(object sender, EventArgs e)
        {
            Save_Settings(false);
        }

        void On_Save_As_Button_Click(object sender, EventArgs e)
        {
            Save_Settings(true);
        }

        void On_Version_Id_ComboBox_Selected_Index_Changed(object sender, EventArgs e)
        {
            // The combo text becomes the section name later used to pick upgrade blocks and
            // compute progress.
            Vesrion_Upgrade_Section_Name = Version_Id_Combo_Box.Text;
        }

        void On_StarLink_Type_ComboBox_Selected_Index_Changed(object sender, EventArgs e)
        {
            Set_GUI_According_To_User_Selection();
        }
        #endregion

        void On_Change_Theme_Colors_Button_Click(object sender, EventArgs e)
        {
            // The theme is toggled and applied at once. The argument true is passed here, while
            // startup passes false.
            App_Theme_Colors_Manager.Is_Dark_Theme = !App_Theme_Colors_Manager.Is_Dark_Theme;
            Set_GUI_Colors_According_To_Selected_Theme(true);
        }

        /// <summary>
        /// Does nothing until On_Load sets IS_CAN_PROCESS_CHANGE_DEVICE_TYPE. This keeps selection
        /// changes made during startup from rebuilding the GUI.
        /// </summary>
        void Device_Type_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // With IS_ZALTAZO() returning false, only the else branch runs. Exceptions in
                // either branch are swallowed.
                if (IS_CAN_PROCESS_CHANGE_DEVICE_TYPE)
                    if (IS_ZALTAZO())
                    {
                        Reset_All_Data_From_GUI(true);
                        Set_GUI_According_To_User_Selection();
                        Build_Device_Global_Settings_Grid();
                        if (this.OpenFileName != null && OpenFileName != "")
                        {
                            if (System.Windows.Forms.MessageBox.Show("The Match File Must Be Reloaded. Do You Want To Reload It Now?",
                                                                    "AIS220 Device Monitor",
                                                                     MessageBoxButtons.YesNoCancel,
                                                                     MessageBoxIcon.Warning) == DialogResult.Yes)
                            {
                                On_Open_Device_Settings_Button_Click(null, null);
                            }
                            else
                                OpenFileName = null;
                        }
                    }
                    else
                    {
                        Set_GUI_According_To_User_Selection();
                        Build_Device_Global_Settings_Grid();
                    }
            }
            catch { }
        }

        void Device_Type_ComboBox_Selection_Changing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Returns true when there are no unsaved changes. Otherwise it asks the user, and both No
        /// and Cancel return false.
        /// </summary>
        bool Check_If_Can_Load_New_Settings_To_GUI()
        {

            if (IS_HAVE_CHANGE_IN_SETTINGS)
                return MessageBox.Show("You Have Unsaved Changes. Are You Sure You Want To Continue? All Changes Will Be Lost.", 
                                       "AIS220 Device Monitor",
                                       MessageBoxButtons.YesNoCancel,
                                       MessageBoxIcon.Question) == DialogResult.Yes;
            return true;

        }
        void On_Communication_ComboBox_Selected_Index_Changed(object sender, EventArgs e)
        {
            // Change Port 
            try
            {
                // SerialPort throws if PortName is changed while the port is open, so the port is
                // closed first and is not reopened here.
                if (PortConection.IsOpen)
                    PortConection.Close();
                PortConection.PortName = ComComboBox.Text;
            }
            catch (Exception Err)
            {
                // Show Message 
                MessageBox.Show(Err.Message,
                                "AIS220 Device Monitor Error",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Refills the port combo from the ports the system reports, dropping any name that
        /// Get_Fixed_Port_Name turns into null or empty. The first entry then becomes the active
        /// port.
        /// </summary>
        void Update_Available_Communication_Ports()
        {
            // Get All Ports Currently Avalible 
            string[] Avalible = SerialPort.GetPortNames();
            // Clear Previous Entries 
            ComComboBox.Items.Clear();
            // Add New 
            for (int i = 0; i < Avalible.Length; i++)
            {
                string Port_Name = Global_Functions.Get_Fixed_Port_Name(Avalible[i]);
                if (Port_Name != null && Port_Name != "")
                    ComComboBox.Items.Add(Port_Name);
            }

            // With no ports found, the combo stays empty and PortName keeps its previous value.
            if (ComComboBox.Items.Count > 0)
            {
                ComComboBox.SelectedIndex = 0;
                PortConection.PortName = ComComboBox.Text;
            }
        }


        /// <summary>
        /// Saves the parameter list and the global settings to an INI file. The file dialog opens
        /// only when no file name is known yet or Save As was chosen, and later plain saves reuse
        /// the chosen name.
        /// </summary>
        void Save_Settings(bool Save_As)
        {
            // Check If We Need To Open Send Save As Dlg 
            if ((SaveFileName == null || SaveFileName == "") | Save_As)
            {
                Save_File_Dlg.Title = "Create Configuration file";
                Save_File_Dlg.DefaultExt = "INI";
                Save_File_Dlg.FileName = "*.Ini";
                Save_File_Dlg.Filter = "Settings file(*.Ini)|*.Ini";
                // Check If User Canceled 
                if (Save_File_Dlg.ShowDialog() == DialogResult.Cancel)
                    return;
                // Stored before saving, so a save that fails still keeps this name for the next
                // attempt.
                SaveFileName = Save_File_Dlg.FileName;
            }
            // Try To Save 
            try
            {
                // The unsaved-changes flag is cleared only if this call does not throw. After a
                // failure the settings stay marked as changed.
                Global_Settings_Manager.Save_Application_Settings(Params_List, Get_Global_Parameters_Object_From_GUI(), SaveFileName);
                Reset_Have_Change_In_Settings();
                MessageBox.Show("Settings Saved Successfully.",
                                "AIS220 Device Monitor",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Information);
            }
            catch (Exception)
            {
                // The exception detail is not shown, only a general error message.
                MessageBox.Show("There Was An Error Saving The Settings File.",
                                "AIS220 Device Monitor Error",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Startup order matters. The theme and ports come first, then the Enet3 manager, then
        /// Reset_Communication_Variabels creates the frame lists. The two lists below must exist
        /// before any parameter or event frame arrives.
        /// </summary>
        void On_Load(object sender, EventArgs e)
        {
            App_Theme_Colors_Manager.Init();
            Update_Available_Communication_Ports();
            Enet3_Manager.Start_Enet3_Manager();
            Reset_Communication_Variabels();
            Build_Device_Global_Settings_Grid();
            Params_List = new List<CAN_Engine_Parameter_Object>();
            // Needed by the parameter-event handler, which appends to this list without checking
            // it for null.
            Params_Events_Data_List = new List<byte>();
            // Set Version To Form 
            this.Text = "AIS220 Device Monitor Version: " +
                        APP_CONST.SOFTWARE_MAJOR_VERSION.ToString() + "." +
                        APP_CONST.SOFTWARE_MINOR_VERSION.ToString("00");
            // Do Default Operations 
            Is_Can_Change_BaudRate = true;
            // Until a connection exists, only connect, port choice and version-file controls are
            // enabled.
            ConnectButton.Enabled = true;
            ComComboBox.Enabled = true;
            Open_Version_File_Button.Enabled = true;
            Version_Id_Combo_Box.Enabled = true;
            DisconnectButton.Enabled = false;
            Send_Params_Button.Enabled = false;
            Get_Diagnostic_From_Device_Button.Enabled = false;
            Send_Global_Parameters.Enabled = false;
            Start_Burn_Button.Enabled = false;
            Read_Device_Logger_Button.Enabled = false;
            Delete_Device_Logger_Button.Enabled = false;
            Load_Global_Parameters.Enabled = false;
            Load_Parameters_Button.Enabled = false;
            Do_Reset_Button.Enabled = false;
            Set_Globals_Params_To_Defult.Enabled = false;
            // Attached once here. Calling On_Load again would attach the handler a second time.
            Device_Global_Settings_Grid.Parameter_Value_Changed_Event_Handler += On_Device_Global_Settings_Grid_Parameter_Value_Changed;
            Device_Connection_Status = (int)DEVICE_CONNECTION_STATUS.DISCONNECTED;
            // Set only after the grids and controls are ready, so device-type changes are
            // processed only from this point on.
            IS_CAN_PROCESS_CHANGE_DEVICE_TYPE = true;
            Set_GUI_On_StartUp();
            Reset_Have_Change_In_Settings();
            // The saved theme choice is read from user settings and applied with the argument
            // false.
            App_Theme_Colors_Manager.Is_Dark_Theme = AIS220_Device_Monitor.Properties.Settings.Default.IsDarkTheme;
            Set_GUI_Colors_According_To_Selected_Theme(false);
            Build_CAN_Engine_Parameters_Grid_After_StartUp();
        }

        /// <summary>
        /// Fixes the link type to one hidden, disabled choice, then calls the selection handler
        /// directly. This makes the GUI match that choice whether or not the combo raised its own
        /// event.
        /// </summary>
        void Set_GUI_On_StartUp()
        {
            Star_Link_Type_Combo.Enabled = false;
            Star_Link_Type_Combo.Visible = false;
            Star_Link_Type_Combo.SelectedIndex = (int)STARS_TYPE.STAR_FD_IDATA2E1;
            On_StarLink_Type_ComboBox_Selected_Index_Changed(null, null);
        }
        /// <summary>
        /// Shows the program name and the version numbers from APP_CONST in an information box. The
        /// minor number is padded to two digits, as in the window title.
        /// </summary>
        void On_About_Button_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("" +
                                                 "            AIS220 Device Monitor            \n" +
                                                 "                                                                              \n" +
                                                 "            Major Version Number :  " + APP_CONST.SOFTWARE_MAJOR_VERSION.ToString() + "\n" +
                                                 "                                                                              \n" +
                                                 "            Minor Version Number :  " + APP_CONST.SOFTWARE_MINOR_VERSION.ToString("00") + "\n" +
                                                 "                                                                              \n" +
                                                 "            Copyright (c) Sample Devices Ltd,2026                    \n" +
                                                 "                                                                              \n" +
                                                 "            http://www.sample-devices.example\n",
                                                 "AIS220 Device Monitor",
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Information);
        }
    }
}
