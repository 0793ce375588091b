/*
 * Checks the device logger data path: a fixed event from Make_Event is written in the logger file
 * format and read back, its snapshot bytes are split into timed samples, the details dialog charts
 * and tabulates them, and the main window's logger tab lists events, opens their details and
 * clears. Make_Event's values are chosen so each one can be traced: speed falls by one per sample,
 * value 7 falls by three, and every other value equals its index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace AIS220_Device_Monitor.Tests
{
    public class Logger_Tests
    {
        /// <summary>An event of 85 samples: speed 100 - i, longitudinal acceleration -3 i.</summary>
        public static Device_Logger_Event_Object Make_Event(byte Slot, byte Trigger, uint Sequence)
        {
            Device_Logger_Event_Object Event = new Device_Logger_Event_Object { Slot_Index = Slot, Is_Locked = 1, Trigger_Type = Trigger, Time_Zero_Timestamp_Min = 1500, Event_Sequence_Number = Sequence };
            for (int Sample = 0; Sample < 85; Sample++)
            {
                for (int Value = 0; Value < 14; Value++)
                {
                    // Each sample is 14 four-byte values, 56 bytes, so 85 samples make 4760 bytes;
                    // sample 80, for example, has speed 20 and value 7 of -240.
                    int V = Value == 0 ? 100 - Sample : Value == 7 ? -3 * Sample : Value;
                    Event.Snapshot_Data.AddRange(BitConverter.GetBytes(V));
                }
            }
            Event.Snapshot_Data_Len = (ushort)Event.Snapshot_Data.Count;
            return Event;
        }

        [Fact]
        public void Logger_File_Round_Trip_And_Its_Errors()
        {
            List<Device_Logger_Event_Object> Events = new List<Device_Logger_Event_Object> { Make_Event(0, 3, 7), Make_Event(4, 1, 9) };
            byte[] File_Bytes = Global_Functions.Serialize_Events_List(Events);
            // Expects 9 bytes for the whole file plus 13 per event besides its 4760 snapshot
            // bytes: 9 + 2 × 4773 = 9555.
            Assert.Equal(9 + 2 * (13 + 85 * 56), File_Bytes.Length);

            List<Device_Logger_Event_Object> Back = Global_Functions.Deserialize_Events_List(File_Bytes);
            Assert.Equal(2, Back.Count);
            Assert.Equal(4, Back[1].Slot_Index);
            Assert.Equal(1, Back[1].Trigger_Type);
            Assert.Equal(9u, Back[1].Event_Sequence_Number);
            Assert.Equal(1500u, Back[1].Time_Zero_Timestamp_Min);
            Assert.Equal(Events[1].Snapshot_Data, Back[1].Snapshot_Data);
            // Writing the parsed events again must give exactly the same bytes, so no field is
            // lost or reordered by the round trip.
            Assert.Equal(File_Bytes, Global_Functions.Serialize_Events_List(Back));

            // Eight bytes trip the length check; the full file with a changed first byte passes it
            // and fails the header check instead.
            Assert.Equal("File Is Too Short To Be A Valid Device Logger File.",
                Assert.Throws<Exception>(() => Global_Functions.Deserialize_Events_List(File_Bytes.Take(8).ToArray())).Message);
            File_Bytes[0] = (byte)'X';
            Assert.Equal("Not A Valid AIS220 Device Logger File (Unrecognized Header).",
                Assert.Throws<Exception>(() => Global_Functions.Deserialize_Events_List(File_Bytes)).Message);
        }

        [Fact]
        public void Snapshot_Is_85_Samples_From_Minus_20_To_Plus_1_Seconds_With_Signed_Values()
        {
            Device_Logger_Event_Object Event = Make_Event(0, 3, 7);
            Event.Snapshot_Data.AddRange(new byte[20]);  // a partial sample is left out

            List<EDR_Snapshot_Sample_Object> Samples = Event.Parse_Snapshot_Samples();
            Assert.Equal(85, Samples.Count);
            // Offsets step by 0.25 s from -20: sample 80 is -20 + 80 × 0.25 = 0, and sample 84 is
            // +1.
            Assert.Equal(-20.0, Samples[0].Time_Offset_Sec);
            Assert.Equal(0.0, Samples[80].Time_Offset_Sec);
            Assert.Equal(1.0, Samples[84].Time_Offset_Sec);
            Assert.Equal(100, Samples[0].Values[0]);
            Assert.Equal(-240, Samples[80].Values[7]);
            Assert.Equal(13, Samples[84].Values[13]);

            // 55 bytes are one short of a 56-byte sample, so no sample is produced.
            Assert.Empty(new Device_Logger_Event_Object { Snapshot_Data = new List<byte>(new byte[55]) }.Parse_Snapshot_Samples());
        }

        [Fact]
        public void Details_Dialog_Charts_Speed_And_The_Trigger_Parameter_And_Marks_Time_Zero()
        {
            using (Device_Logger_Event_Details_Dlg Dlg = new Device_Logger_Event_Details_Dlg(Make_Event(2, 3, 7)))
            {
                Chart Event_Chart = (Chart)Form_Driver.Member(Dlg, "Event_Chart");
                // Trigger type 3 gives the second series its name, and that series is plotted
                // against the secondary Y axis.
                Assert.Equal(new[] { "Vehicle Speed", "ABS Status (Trigger)" }, Event_Chart.Series.Select(S => S.Name));
                Assert.All(Event_Chart.Series, S => Assert.Equal(85, S.Points.Count));
                Assert.Equal(AxisType.Secondary, Event_Chart.Series[1].YAxisType);
                Assert.Equal(-20.0, Event_Chart.Series[0].Points[0].XValue);
                Assert.Equal(100.0, Event_Chart.Series[0].Points[0].YValues[0]);
                // The time-zero strip line sits at offset 0 on the X axis.
                Assert.Equal(0.0, Event_Chart.ChartAreas["Main"].AxisX.StripLines[0].IntervalOffset);

                DataGridView Grid = (DataGridView)Form_Driver.Member(Dlg, "Samples_Grid");
                Assert.Equal(85, Grid.RowCount);
                Assert.Equal("+0.00", Grid[0, 80].Value);
                // Row 80, time zero, gets the special row colour while its neighbour keeps the
                // regular one.
                Assert.Equal(App_Theme_Colors_Manager.GRID_SPECIAL_ROW_COLORS.Back_Color, Grid.Rows[80].DefaultCellStyle.BackColor);
                Assert.Equal(App_Theme_Colors_Manager.GRID_RGULAR_ROW_COLORS.Back_Color, Grid.Rows[79].DefaultCellStyle.BackColor);
                Assert.Contains("Slot 2  |  ABS Intervention  |  Locked: Yes  |  Sequence #: 7", ((Label)Form_Driver.Member(Dlg, "Summary_Label")).Text);

                // Showing and refreshing makes the dialog paint once; the test fails if building
                // or painting throws.
                Dlg.Show();
                Dlg.Refresh();
            }
        }

        [Fact]
        public void Logger_Tab_Shows_Events_Opens_Their_Details_And_Clears_Only_The_Grid()
        {
            using (Form_Driver D = new Form_Driver())
            {
                DataGridView Grid = D.Get<DataGridView>("Logger_Grid");
                D.Click("On_Save_Device_Logger_Button_Click");
                // With no events read or opened, Save only reports that there is nothing to save.
                Assert.Equal("No Device Logger Data To Save - Read It From The Device (Or Open A File) First.", D.Messages.Last());

                D.Call("Add_Device_Logger_Events_To_Grid", new List<Device_Logger_Event_Object> { Make_Event(0, 3, 7), Make_Event(1, 1, 8) });
                Assert.Equal(2, Grid.RowCount);
                // Row 1 holds the second event: slot 1, trigger 1 by name, locked, timestamp 1500,
                // sequence 8 and 4760 data bytes.
                Assert.Equal(new object[] { "1", "Sudden Deceleration", "Yes", "1500", "8", "4760" }, Enumerable.Range(0, 6).Select(C => Grid[C, 1].Value));
                // The data column starts with the first value, speed 100, as little-endian hex
                // bytes 64 00 00 00.
                Assert.StartsWith("64000000", (string)Grid[6, 1].Value);

                Form Opened = null;
                // The details dialog opens modally, so the driver's timer catches it; the handler
                // records and closes it so the call can return.
                D.On_Dialog = Dlg => { Opened = Dlg; Dlg.Close(); };
                D.Call("On_Logger_Grid_Cell_Double_Click", null, new DataGridViewCellEventArgs(1, 1));
                Assert.IsType<Device_Logger_Event_Details_Dlg>(Opened);
                Assert.StartsWith("Event Details - Slot 1 (Sudden Deceleration)", Opened.Text);

                D.Click("On_Reset_Logger_Events_From_GUI_Button_Click");
                Assert.Equal(0, Grid.RowCount);
            }
        }
    }
}
