/*
 * Exercises the program's serial link, from byte framing up to the main window, through a pair of
 * connected serial ends supplied by Serial_Line. Bytes written on one end are read back through
 * Enet3_Manager or the window, and whatever the program sends is read from the other end.
 * Form_Driver runs the window, invokes its handlers by name, and feeds replies in through Receive,
 * so each reply is given only after the click that asks for it. The last test checks the command
 * strings directly, with no line involved.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace AIS220_Device_Monitor.Tests
{
    public class Device_Link_Tests
    {
        private static byte[] Ascii(string Text) => Encoding.ASCII.GetBytes(Text);

        /// <summary>
        /// Polls Process_Enet_Manager every 10 ms until it reports a complete frame or the deadline
        /// passes. A false result is how the tests show that bytes were dropped or ignored, which
        /// is why those calls use a shorter 500 ms wait.
        /// </summary>
        private static bool Wait_For_Frame(SerialPort Port, int Milliseconds = 3000)
        {
            DateTime End = DateTime.Now.AddMilliseconds(Milliseconds);
            while (DateTime.Now < End)
            {
                if (Enet3_Manager.Process_Enet_Manager(Port)) return true;
                System.Threading.Thread.Sleep(10);
            }
            return false;
        }

        [Fact]
        public void Enet3_Frames_Escapes_Checksums_Skips_Echoes_And_Knows_Acks()
        {
            using (Serial_Line Line = new Serial_Line())
            using (SerialPort Port = new SerialPort(Line.Port_Name, 9600))
            {
                Port.Open();
                // The manager is started after the port is open and before any frame is sent or
                // polled.
                Enet3_Manager.Start_Enet3_Manager();

                // 3C, 00 30 03 00, the data with 3C escaped as 10 01, the sum 30+03+3C, 3E
                Assert.True(Enet3_Manager.Send_Enet3_Command(Port, "<", false));
                byte[] Sent = Line.Read();
                Assert.Equal(new byte[] { 0x3C, 0x00, 0x30, 0x03, 0x00, 0x10, 0x01, 0x6F, 0x3E }, Sent);

                // The same bytes coming back are the line's echo, not a message.
                Line.Write(Sent);
                // Nothing but the frame just sent arrives here, and the poll must stay false for
                // the whole 500 ms.
                Assert.False(Wait_For_Frame(Port, 500));

                // Escaped 10 and 3E in the payload, the checksum removed.
                Line.Write(0x3C, 0x41, 0x10, 0x10, 0x10, 0x02, 0x8F, 0x3E);
                Assert.True(Wait_For_Frame(Port));
                Assert.Equal(new byte[] { 0x41, 0x10, 0x3E }, Enet3_Manager.Incoming_Data_Buffer);

                // A wrong checksum drops the frame.
                Line.Write(0x3C, 0x41, 0x42, 0x00, 0x3E);
                Assert.False(Wait_For_Frame(Port, 500));

                // Each special reply is checked right after it arrives, and the other kind must
                // then read false.
                Line.Write(Serial_Line.Frame(Ascii("207,1")));
                Assert.True(Wait_For_Frame(Port));
                Assert.True(Enet3_Manager.Is_Special_Ack_Recieved(false));
                Assert.False(Enet3_Manager.Is_Special_Nck_Recieved(false));

                Line.Write(Serial_Line.Frame(Ascii("207,0")));
                Assert.True(Wait_For_Frame(Port));
                Assert.True(Enet3_Manager.Is_Special_Nck_Recieved(false));

                // Three FF bytes with no checksum make the plain ACK, a different message from the
                // 207 special replies.
                Line.Write(0x3C, 0xFF, 0xFF, 0xFF, 0x3E);
                Assert.True(Wait_For_Frame(Port));
                Assert.True(Enet3_Manager.Is_Message_Is_ACK_Message());

                // With false the program answers three 00 bytes inside 3C and 3E, with no header
                // and no checksum.
                Enet3_Manager.Send_Ack_Or_Nck(Port, false);
                Assert.Equal(new byte[] { 0x3C, 0x00, 0x00, 0x00, 0x3E }, Line.Read());
            }
        }

        [Fact]
        public void Connect_Reads_The_Version_And_Disconnect_Returns_To_The_Start_State()
        {
            // The version reply Message(160, true, 1, 1, 5, 2, 1) carries data 1, 5, 2, 1. The
            // status label shows this as SV 1.05 and HV 2.01, writing the minor part with two
            // digits.
            using (Serial_Line Line = new Serial_Line())
            using (Form_Driver D = new Form_Driver())
            {
                D.Get<SerialPort>("PortConection").PortName = Line.Port_Name;
                D.Click("On_Connect_Button_Click");

                // Pump_Until keeps the window's messages running, so the connect handler gets to
                // send its request before the line is read.
                Assert.True(D.Pump_Until(() => Line.Available > 0));
                byte[] Request = Line.Read();
                Assert.Contains("0,101,1,1,1,", Encoding.ASCII.GetString(Request));
                Line.Write(Serial_Line.Frame(Serial_Line.Message(160, true, 1, 1, 5, 2, 1)));

                Assert.True(D.Pump_Until(() => D.Messages.Contains("The Device Is Connected")));
                Assert.StartsWith("FD IDATA2E1 SV: 1.05 , HV: 2.01", D.Get<ToolStripStatusLabel>("Version_Status_Label").Text);
                Assert.True(D.Get<Button>("Send_Params_Button").Enabled);
                Assert.True(D.Get<Button>("DisconnectButton").Enabled);
                Assert.False(D.Get<Button>("ConnectButton").Enabled);

                // Disconnecting must close the port and bring the buttons and the status text back
                // to how they were before connecting.
                D.Click("On_Disconnect_Button_Click");
                Assert.False(D.Get<SerialPort>("PortConection").IsOpen);
                Assert.True(D.Get<Button>("ConnectButton").Enabled);
                Assert.False(D.Get<Button>("Send_Params_Button").Enabled);
                Assert.Equal("Disconnected", D.Get<ToolStripStatusLabel>("Status_Label").Text);
            }
        }

        [Fact]
        public void Connect_Where_Nothing_Answers_Retries_Switches_Baud_Rate_Once_And_Gives_Up()
        {
            using (Serial_Line Line = new Serial_Line())
            using (Form_Driver D = new Form_Driver())
            {
                SerialPort Port = D.Get<SerialPort>("PortConection");
                Port.PortName = Line.Port_Name;
                D.Click("On_Connect_Button_Click");

                // With nothing written back, the window must try 57600 within 9 s. It must then
                // give up within another 9 s, leaving the port closed and back at 9600, so a
                // single change of rate is all it attempts.
                Assert.True(D.Pump_Until(() => Port.BaudRate == 57600, 9000));
                Assert.True(D.Pump_Until(() => D.Messages.Contains("No Response From The Unit - Please Try To Reconnect."), 9000));
                Assert.Equal(9600, Port.BaudRate);
                Assert.False(Port.IsOpen);
                Assert.True(D.Get<Button>("ConnectButton").Enabled);
            }
        }

        /// <summary>
        /// Builds one parameter record as the program encodes it, casting each character of the
        /// binary string to one byte. The fixed fields make the grid values below traceable:
        /// Multiplying 1 over Divide 4 shows as 0.250, and Offset shows as -40.
        /// </summary>
        private static byte[] Record(ushort Id, uint Header)
        {
            CAN_Engine_Parameter_Object P = new CAN_Engine_Parameter_Object
            {
                Parameter_ID = Id, Header_ID = Header, Parameter_Valid_Start_Range = -10, Parameter_Valid_End_Range = 300, Start_Bit = 16,
                Bit_Count = 8, Multiplying = 1, Divide = 4, Offset = -40, Filter_Mask = 0xFF, Filter_Value = 0x12, Parameter_Flags = 0x90, Trigger_Active_Value = 2
            };
            return P.Get_Parameter_As_Binary_String(false).Select(C => (byte)C).ToArray();
        }

        [Fact]
        public void Replies_To_Each_Command_Are_Taken_Into_The_Window()
        {
            using (Form_Driver D = new Form_Driver())
            {
                DataGridView Grid = D.Get<DataGridView>("Parameters_Grid");

                // Set marks the version request as sent without clicking Connect, so the reply is
                // taken as its answer. Its data 2, 10, 3, 0 shows as SV 2.10 and HV 3.00.
                D.Set("Send_Load_Version_Command", true);
                Process_Message_Result Result = D.Receive(Serial_Line.Message(160, true, 1, 2, 10, 3, 0));
                Assert.Equal(1, Result.Message_Result);
                Assert.Equal("The Device Is Connected", Result.Text_Result);
                Assert.Equal("FD IDATA2E1 SV: 2.10 , HV: 3.00", D.Get<ToolStripStatusLabel>("Version_Status_Label").Text);

                // Parameters in two messages; a record may span them.
                D.Click("Load_CAN_Engine_Parameter_Button_Click");
                // Two records come to 76 bytes. The first message carries 50 of them and the
                // second the remaining 26, so the second record is split across both messages and
                // has to be joined before the grid can show it. Only the second message is flagged
                // last, and only its result is 2.
                byte[] Records = Record(1, 0x18FEF1).Concat(Record(3, 0x0CF004)).ToArray();
                Assert.Equal(5, D.Receive(Ascii("207,1")).Message_Result);
                Assert.Equal(5, D.Receive(Serial_Line.Message(161, false, 1, new byte[] { 161 }.Concat(Records.Take(50)).ToArray())).Message_Result);
                Result = D.Receive(Serial_Line.Message(161, true, 2, new byte[] { 161 }.Concat(Records.Skip(50)).ToArray()));
                Assert.Equal(2, Result.Message_Result);
                Assert.Equal("Succsessfully Finished To Load Parameters From Device.", Result.Text_Result);
                Assert.Equal("18FEF1", Grid[2, 0].Value);
                Assert.Equal("CF004", Grid[2, 2].Value);
                Assert.Equal("-40", Grid[10, 2].Value);
                Assert.Equal("0.250", Grid[9, 2].Value);
                Assert.Equal(1, Grid[13, 2].Value);
                Assert.Equal("2", D.Get<Label>("Total_Valid_Params_Label").Text);

                D.Click("Load_CAN_Engine_Parameter_Button_Click");
                Result = D.Receive(Ascii("207,0"));
                Assert.Equal(3, Result.Message_Result);
                Assert.Equal("Have No Parameters Stored In Device.", Result.Text_Result);

                // The same two special replies, given after a send, mean success or a full flash.
                D.Click("Send_CAN_Engine_Parameters_Button_Click");
                Assert.Equal("Succsessfully Finished To Send Parameters.", D.Receive(Ascii("207,1")).Text_Result);
                D.Click("Send_CAN_Engine_Parameters_Button_Click");
                Assert.Equal("Have Not Enough Room In Flash To Save All Parameters.", D.Receive(Ascii("207,0")).Text_Result);

                // The settings go out through Get_Params_As_Binary_List and come back through the
                // grid, so this checks that both ends agree on the layout.
                Device_Global_Settings_Object Sent = new Device_Global_Settings_Object { Configuration_ID = 4321, Global_Settings_BitMask = 3, Debounce_Time_For_Ignition_Off = 7, FD_CAN_Baud_Rate = 3 };
                D.Click("On_Load_CAN_Engine_Global_Settings_Button_Click");
                Result = D.Receive(Serial_Line.Message(162, true, 1, Sent.Get_Params_As_Binary_List().ToArray()));
                Assert.Equal(2, Result.Message_Result);
                Global_Settings_Grid_User_Ctrl Settings = D.Get<Global_Settings_Grid_User_Ctrl>("Device_Global_Settings_Grid");
                Assert.Equal(4321, Settings.Get_Numeric_UINT16_Value(APP_CONST.Param__Configuration_ID));
                Assert.Equal(1, Settings.Get_Parameter_Bool_Value(APP_CONST.Param__Process_Communication_On_57600_BaudRate));
                Assert.Equal(0, Settings.Get_Parameter_Bool_Value(APP_CONST.Param__Process_Canbus_When_Ign_Off));
                Assert.Equal(7, Settings.Get_Numeric_Byte_Value(APP_CONST.Param__Debounce_Time_For_Ignition_Off));
                Assert.Equal(3, Settings.Get_ComboBox_Value(APP_CONST.Param__FD_CAN_Baud_Rate));

                D.Click("On_Set_CAN_Engine_Global_Settings_To_Defaults_Button_Click");
                Assert.Equal("Succsessfully Finished To Set Global Parameters To There Defaults.", D.Receive(Ascii("207,1")).Text_Result);

                string Obd_Type = null, Ignition = null;
                // The diagnostic reply opens a dialog; this handler reads two of its labels and
                // then closes it.
                D.On_Dialog = Dlg =>
                {
                    Obd_Type = ((Label)Form_Driver.Member(Dlg, "OBD_Comm_Type_Label")).Text;
                    Ignition = ((Label)Form_Driver.Member(Dlg, "Ignition_State_Result")).Text;
                    Dlg.Close();
                };
                D.Click("On_Get_Diagnostic_From_Device_Button_Click");
                Assert.Equal(2, D.Receive(Serial_Line.Message(163, true, 1, 5, 5, 0, 1)).Message_Result);
                Assert.Equal("OBD KWP2000", Obd_Type);
                Assert.Equal("Ignition Is On", Ignition);

                // Reset is answered with a plain ACK, which a special ACK does not stand for.
                D.Click("On_Do_Reset_To_Device_Button_Click");
                Assert.Equal(5, D.Receive(Ascii("207,1")).Message_Result);
                Result = D.Receive(new byte[] { 0xFF, 0xFF });
                Assert.Equal(1, Result.Message_Result);
                Assert.Equal("Succsessfully Finished To Preform Reset To Device.", Result.Text_Result);
            }
        }

        [Fact]
        public void Command_Strings_Carry_Packet_Type_Flags_And_Data()
        {
            // The header is DeviceID, PacketType, IsBinary, IsLast and Number, each followed by a
            // comma. The first argument sets IsBinary, which is why the second line has 0 in that
            // place.
            Assert.Equal("0,101,1,1,1,", Message_Builder_Manager.Prepare_Load_Version_Command(true, 0, true));
            Assert.Equal("0,101,0,1,1,", Message_Builder_Manager.Prepare_Load_Version_Command(false, 0, true));
            // In binary form, the 1000 size limit follows the command byte as the two bytes 03 E8.
            // In text form, command 05 writes the id 0x1A as the four hex digits 001A.
            Assert.Equal("0,100,1,1,1,\x03\x03\xE8", Message_Builder_Manager.Prepare_Load_Can_Engine_Parameters_Command(true, 1000, 0, true));
            Assert.Equal("0,100,0,1,1,05001A", Message_Builder_Manager.Prepare_Load_Can_Engine_Specific_Parameter_Command(false, 0x1A, 0, true));
            Assert.Equal("0,100,1,1,1,\x07\x03\xE8", Message_Builder_Manager.Prepare_Read_Device_Logger_Command(true, 0, true));
            Assert.Equal("0,100,1,1,1,\x08", Message_Builder_Manager.Prepare_Delete_Device_Logger_Command(true, 0, true));
            Assert.Equal("0,102,1,1,1,\x00\x00\x00\x0C", Message_Builder_Manager.Prepare_Send_Global_Parameters_Commands(new List<byte> { 0, 0, 0, 12 }, true, 0, true));
            Assert.Equal("0,104,1,1,1,", Message_Builder_Manager.Prepare_Set_To_Defaults_Command(true, 0, true));
            Assert.Equal("0,105,1,1,1,", Message_Builder_Manager.Prepare_Do_Reset_Command(true, 0, true));
            Assert.Equal("0,106,1,1,1,", Message_Builder_Manager.Prepare_Get_Diagnostic_Command(true, 0, true));
            Assert.Equal("0,107,1,1,1,", Message_Builder_Manager.Prepare_Start_Version_Upgrade_Command(true, 0, true));

            // 30 records of 38 bytes do not fit in one 1000-byte message: the first deletes and
            // updates, the next only updates, and only the last is flagged.
            List<CAN_Engine_Parameter_Object> Params = Enumerable.Range(1, 30).Select(I => new CAN_Engine_Parameter_Object { Parameter_ID = (ushort)I }).ToList();
            // Each header is 12 characters and each message has one command byte, so taking 13
            // from each message leaves 1140 data bytes. That is all 30 records, none lost or
            // doubled. The first message begins with command 01 and the first record's id, 00 01.
            List<string> Messages = Message_Builder_Manager.Prepare_Send_Can_Engine_Parameters_Commands(Params, true, 1000, true, 0, false);
            Assert.Equal(2, Messages.Count);
            Assert.StartsWith("0,100,1,0,1,\x01\x00\x01", Messages[0]);
            Assert.StartsWith("0,100,1,1,2,\x02", Messages[1]);
            Assert.Equal(30 * 38, Messages.Sum(M => M.Length - "0,100,1,0,1,\x01".Length));

            // Parameter data holding the header's placeholder characters is sent as it is.
            CAN_Engine_Parameter_Object Placeholders = new CAN_Engine_Parameter_Object { Parameter_ID = 0x5959, Header_ID = 0x5858 };
            // The expected string simply joins the header and the record, so any change the
            // builder made to the record's characters would show up as a mismatch.
            Assert.Equal("0,100,1,1,1,\x02" + Placeholders.Get_Parameter_As_Binary_String(false),
                         Message_Builder_Manager.Prepare_Send_Can_Engine_Parameters_Commands(new List<CAN_Engine_Parameter_Object> { Placeholders }, true, 1000, false, 0, false)[0]);

            // A logged message whose type is a field of its own: the data follows the 7th comma.
            Incoming_Message_Parser Parser = new Incoming_Message_Parser();
            // Binary_Result_List must hold only the three bytes after the header, with none of the
            // header's digits.
            Assert.True(Parser.Parse_Message_From_Log_File(new List<byte>(Ascii("0,1,161,1,1,2,100,ABC")), true));
            Assert.Equal(Ascii("ABC"), Parser.Binary_Result_List);
        }
    }
}
