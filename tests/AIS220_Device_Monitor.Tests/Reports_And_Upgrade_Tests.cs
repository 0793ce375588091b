/*
 * Feeds received device messages to the window through Form_Driver.Receive and checks what it
 * makes of them: logger events that arrive in several parts, delete and empty-logger replies,
 * parameter reports shown in the events grid, and the version upgrade exchange over a serial line.
 * Message bodies are built with Serial_Line.Message, and Report wraps records for one message
 * type. The upgrade test sets the window's private upgrade fields directly, then answers block
 * requests one by one and reads what the window writes to the line.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace AIS220_Device_Monitor.Tests
{
    public class Reports_And_Upgrade_Tests
    {
        [Fact]
        public void Logger_Events_Reassemble_Over_Several_Messages_And_An_Empty_Logger_Is_Reported()
        {
            using (Form_Driver D = new Form_Driver())
            {
                // The logger stream is the file format without its first 8 bytes, 9555 − 8 = 9547
                // bytes here, sent as parts of 4000, 4000 and 1547 bytes, each after the type byte
                // 164.
                byte[] Wire = Global_Functions.Serialize_Events_List(new List<Device_Logger_Event_Object> { Logger_Tests.Make_Event(0, 3, 7), Logger_Tests.Make_Event(5, 6, 9) }).Skip(8).ToArray();

                D.Click("On_Read_Device_Logger_Button_Click");
                // Each part but the last is expected to give result 5; the final one, passed with
                // true, gives 2 and the done text.
                Assert.Equal(5, D.Receive(Serial_Line.Message(164, false, 1, new byte[] { 164 }.Concat(Wire.Take(4000)).ToArray())).Message_Result);
                Assert.Equal(5, D.Receive(Serial_Line.Message(164, false, 2, new byte[] { 164 }.Concat(Wire.Skip(4000).Take(4000)).ToArray())).Message_Result);
                Process_Message_Result Result = D.Receive(Serial_Line.Message(164, true, 3, new byte[] { 164 }.Concat(Wire.Skip(8000)).ToArray()));
                Assert.Equal(2, Result.Message_Result);
                Assert.Equal("Succsessfully Finished To Read Device Logger.", Result.Text_Result);

                DataGridView Grid = D.Get<DataGridView>("Logger_Grid");
                Assert.Equal(2, Grid.RowCount);
                // Trigger type 6 is listed by name, and column 7 holds the parsed event itself,
                // whose snapshot matches the one sent.
                Assert.Equal("SRS / Airbag Deployment", Grid[1, 1].Value);
                Assert.Equal(Logger_Tests.Make_Event(5, 6, 9).Snapshot_Data, ((Device_Logger_Event_Object)Grid[7, 1].Value).Snapshot_Data);

                D.Click("On_Delete_Device_Logger_Button_Click");
                // Delete and empty replies arrive as ASCII text such as "207,1", not through
                // Serial_Line.Message.
                Assert.Equal("Succsessfully Finished To Delete Device Logger.", D.Receive(Encoding.ASCII.GetBytes("207,1")).Text_Result);
                D.Click("On_Read_Device_Logger_Button_Click");
                Result = D.Receive(Encoding.ASCII.GetBytes("207,0"));
                // "207,0" after a read request gives result 3 and the no-events text.
                Assert.Equal(3, Result.Message_Result);
                Assert.Equal("Have No Logger Events Stored In Device.", Result.Text_Result);
            }
        }

        /// <summary>
        /// Each record below is a two-byte ID, a size byte and that many value bytes, most
        /// significant byte first.
        /// </summary>
        private static byte[] Report(int Type, params byte[] Records) =>
            Serial_Line.Message(Type, true, 1, new byte[] { (byte)Type }.Concat(Records).ToArray());

        [Fact]
        public void Reports_Show_Unsigned_Or_Signed_Values_Of_Each_Size_Update_Their_Row_Or_Add_One()
        {
            using (Form_Driver D = new Form_Driver())
            {
                DataGridView Grid = D.Get<DataGridView>("Parameters_Events_Grid");
                DataGridView Params = D.Get<DataGridView>("Parameters_Grid");
                // Row 0 is filled in and validated before the reports arrive; report ID 1 then
                // shows as Vehicle Speed, while ID 2 shows as unknown.
                Params[2, 0].Value = "100";
                Params[6, 0].Value = "8";
                D.Call("On_CAN_Engine_Parameter_Grid_End_Edit", null, new DataGridViewCellEventArgs(2, 0));

                // A periodic report's values are unsigned: ID 1 = 200 in one byte, ID 2 = 65533 in
                // two; ID 3 = -70000 in four
                D.Receive(Report(200, 0, 1, 1, 0xC8, 0, 2, 2, 0xFF, 0xFD, 0, 3, 4, 0xFF, 0xFE, 0xEE, 0x90));
                // 0xFFFEEE90 read as signed 32 bits is 4294897296 − 4294967296 = −70000.
                Assert.Equal(3, Grid.RowCount);
                Assert.Equal(new object[] { "1", "Vehicle Speed", "200" }, Enumerable.Range(0, 3).Select(C => Grid[C, 0].Value));
                Assert.Equal("Unknown Parameter Name", Grid[1, 1].Value);
                Assert.Equal("65533", Grid[2, 1].Value);
                Assert.Equal("-70000", Grid[2, 2].Value);
                Assert.Equal("Periodic Report", Grid[4, 0].Value);
                Assert.Equal(Global_Functions.Get_Parameter_Row_Color_According_To_Message_Type(200), Grid.Rows[0].DefaultCellStyle.ForeColor);
                Assert.Equal("3", D.Get<Label>("Total_Parameters_Event_Count_Label").Text);

                D.Get<CheckBox>("Show_Values_In_Hex_Format").Checked = true;
                // A fault code report's values are signed: ID 1 = -1, ID 2 = -3
                D.Receive(Report(203, 0, 1, 1, 0xFF, 0, 2, 2, 0xFF, 0xFD));
                // Records for IDs already listed update their rows, so the count stays at 3.
                Assert.Equal(3, Grid.RowCount);
                // In hex mode negative values show as 64-bit two's complement: −1 as sixteen Fs,
                // −3 ending in FD.
                Assert.Equal("FFFFFFFFFFFFFFFF", Grid[2, 0].Value);
                Assert.Equal("FFFFFFFFFFFFFFFD", Grid[2, 1].Value);
                Assert.Equal("Fault Code Report", Grid[4, 0].Value);

                D.Get<CheckBox>("Always_Add_Parameter_Event_CheckBox").Checked = true;
                // With Always_Add checked, a report for ID 1 adds a fourth row instead of
                // updating, and 0x10 shows as "10" because hex mode is still on.
                D.Receive(Report(201, 0, 1, 1, 0x10));
                Assert.Equal(4, Grid.RowCount);
                Assert.Equal("10", Grid[2, 3].Value);
                Assert.Equal("4", D.Get<Label>("Total_Parameters_Event_Count_Label").Text);

                D.Click("On_Clear_Parameters_Events_History_Button_Click");
                // Clearing empties the events grid and resets its count label to 0.
                Assert.Equal(0, Grid.RowCount);
                Assert.Equal("0", D.Get<Label>("Total_Parameters_Event_Count_Label").Text);
            }
        }

        /// <summary>
        /// Makes the next file dialog choose Name, as typing it and pressing Open does. The dialog
        /// starts in Name's folder, not in the one Mono remembers, which may since have gone.
        /// </summary>
        private static void Pick_File(Form_Driver D, string Name)
        {
            OpenFileDialog Open = D.Get<OpenFileDialog>("Open_File_Dlg");
            Open.InitialDirectory = Path.GetDirectoryName(Name);
            // Writing the name into the dialog's own name box and clicking its open button ends
            // the modal dialog with that file chosen.
            D.On_Dialog = Dlg =>
            {
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Open)).Text = Name;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Open)).PerformClick();
            };
        }

        [Fact]
        public void Upgrade_Answers_The_Information_Block_Each_Asked_Block_And_Ends_On_FFFF()
        {
            string File_Name = Path.GetTempFileName() + ".ini";
            // Section V1.01 declares 3 blocks, 0 to 2, with a CRC and a hardware ID; block 1 holds
            // the three bytes A0 A1 A2.
            File.WriteAllText(File_Name, "[V1.01]\nBlocks=0003\nCRC=ABCD\nHardwareID=2\n0=0102\n1=A0A1A2\n2=FF\n");
            using (Serial_Line Line = new Serial_Line())
            using (Form_Driver D = new Form_Driver())
            {
                SerialPort Port = D.Get<SerialPort>("PortConection");
                Port.PortName = Line.Port_Name;
                Port.Open();

                // A version file that fails validation, opened after a good one, leaves no version
                // to upgrade to, and nothing is sent.
                string Broken_Name = Path.GetTempFileName() + ".ini";
                // The broken file's section lacks the CRC and HardwareID keys that the good one
                // has.
                File.WriteAllText(Broken_Name, "[Broken]\nBlocks=0001\n0=0102\n");
                Pick_File(D, File_Name);
                D.Click("On_Open_Version_File_Button_Click");
                // The good file's section is offered in the version combo box.
                Assert.Equal("V1.01", D.Get<ComboBox>("Version_Id_Combo_Box").Text);
                Pick_File(D, Broken_Name);
                D.Click("On_Open_Version_File_Button_Click");
                D.Click("On_Start_Device_Program_Update_Button_Click");
                Assert.Contains("You Must Choose The Relevant Version From The File", D.Messages);
                // Nothing reached the line, so the refusal came before any upgrade message was
                // sent.
                Assert.Equal(0, Line.Available);
                File.Delete(Broken_Name);

                Version_Upgrade_Manager Manager = new Version_Upgrade_Manager(File_Name);
                // The manager and section are set directly, so the exchange below does not depend
                // on the version choice the broken file left empty.
                D.Set("VERSION_UPGRADE", Manager);
                D.Set("Vesrion_Upgrade_Section_Name", "V1.01");

                // A request is a block number between brace bytes; 0xFFFD asks for the information
                // block built by Get_Block_Data and starts the upgrade.
                Enet3_Manager.Incoming_Data_Buffer = new List<byte> { (byte)'{', 0xFF, 0xFD, (byte)'}' };
                D.Call("Process_Recieved_Version_Upgrade_Message");
                Assert.Equal(Manager.Get_Block_Data(0xFFFD, "V1.01"), Line.Read());
                Assert.Equal("Start Version Upgrade", D.Get<ToolStripStatusLabel>("Status_Label").Text);

                Enet3_Manager.Incoming_Data_Buffer = new List<byte> { (byte)'{', 0x00, 0x01, (byte)'}' };
                D.Call("Process_Recieved_Version_Upgrade_Message");
                // Block 1 is answered between 0x7B and 0x7D as its number 00 01, length 03, the
                // data, and E7, which is the low byte of 00 + 01 + 03 + A0 + A1 + A2 = 0x1E7.
                Assert.Equal(new byte[] { 0x7B, 0x00, 0x01, 0x03, 0xA0, 0xA1, 0xA2, 0xE7, 0x7D }, Line.Read());
                // After block 1 of blocks 0 to 2, the progress bar stands at 50.
                Assert.Equal(50, D.Get<ToolStripProgressBar>("Progress_Status_Bar").Value);

                Enet3_Manager.Incoming_Data_Buffer = new List<byte> { (byte)'{', 0xFF, 0xFF, (byte)'}' };
                // Block number 0xFFFF ends the upgrade: success is reported, the port is closed
                // and the upgrade protocol flag is cleared.
                D.Call("Process_Recieved_Version_Upgrade_Message");
                Assert.Contains("Version Upgrade Completed Successfully.", D.Messages);
                Assert.False(Port.IsOpen);
                Assert.False(Enet3_Manager.Process_Version_Upgrade_Protocol);
            }
            File.Delete(File_Name);
        }
    }
}
