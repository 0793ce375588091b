/*
 * Exercises the main window through Form_Driver: its start-up contents, editing and resetting rows
 * of the CAN parameter grid with their validity count and colours, a theme switch that must carry
 * over into a new window, the about box, and rebuilding the global settings when the device type
 * changes. Edits go through Edit, which sets a cell and then calls the end-edit handler the grid
 * would raise, so validation, scaling and counting run as after typing. Confirmations get the
 * driver's Answer, which is Yes unless a test changes it.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AIS220_Device_Monitor.Tests
{
    public class Main_Window_Tests
    {
        [Fact]
        public void Start_Lists_Tabs_Parameters_Global_Settings_And_Ports()
        {
            using (Form_Driver D = new Form_Driver())
            {
                Assert.Equal(4, D.Get<TabControl>("tabControl1").TabPages.Count);

                DataGridView Grid = D.Get<DataGridView>("Parameters_Grid");
                // 14 rows with IDs shown in hex: row 0 is "1" and row 13 is "E", i.e. 14.
                Assert.Equal(14, Grid.RowCount);
                Assert.Equal("Vehicle Speed", Grid[0, 0].Value);
                Assert.Equal("1", Grid[1, 0].Value);
                Assert.Equal("E", Grid[1, 13].Value);

                Global_Settings_Grid_User_Ctrl Settings = D.Get<Global_Settings_Grid_User_Ctrl>("Device_Global_Settings_Grid");
                Assert.Equal(12, ((DataGridView)Form_Driver.Member(Settings, "Settings_Grid")).RowCount);
                // Defaults right after start: configuration ID 100, CAN at 500K, CAN processed
                // with ignition off, silent mode off.
                Assert.Equal(100, Settings.Get_Numeric_UINT16_Value(APP_CONST.Param__Configuration_ID));
                Assert.Equal(APP_CONST.CAN_BAUD_500K, Settings.Get_ComboBox_Value(APP_CONST.Param__Classical_CAN_Baud_Rate));
                Assert.Equal(1, Settings.Get_Parameter_Bool_Value(APP_CONST.Param__Process_Canbus_When_Ign_Off));
                Assert.Equal(0, Settings.Get_Parameter_Bool_Value(APP_CONST.Param__Cnabus_Silent_Mode));

                // Port names that Get_Fixed_Port_Name turns into an empty string are dropped; the
                // rest must appear in the port combo box in the same order.
                string[] Ports = SerialPort.GetPortNames().Select(Global_Functions.Get_Fixed_Port_Name).Where(P => P != "").ToArray();
                Assert.Equal(Ports, D.Get<ComboBox>("ComComboBox").Items.Cast<string>().ToArray());
            }
        }

        private static void Edit(Form_Driver D, int Column, int Row, string Value)
        {
            D.Get<DataGridView>("Parameters_Grid")[Column, Row].Value = Value;
            D.Call("On_CAN_Engine_Parameter_Grid_End_Edit", null, new DataGridViewCellEventArgs(Column, Row));
        }

        [Fact]
        public void Editing_Parameters_Validates_Scales_Filters_And_Resets()
        {
            using (Form_Driver D = new Form_Driver())
            {
                DataGridView Grid = D.Get<DataGridView>("Parameters_Grid");
                Label Valid_Label = D.Get<Label>("Total_Valid_Params_Label");
                // A new window has no valid parameters, and the first row carries the error
                // colour.
                Assert.Equal("0", Valid_Label.Text);
                Assert.Equal(App_Theme_Colors_Manager.GRID_ERROR_ROW_COLORS.Back_Color, Grid.Rows[0].DefaultCellStyle.BackColor);

                Edit(D, 2, 0, "18FEF1");
                // Filling columns 2 and 6 of row 0 is enough to make it valid, so the count
                // becomes 1 and the row loses the error colour.
                Edit(D, 6, 0, "16");
                Assert.Equal("1", Valid_Label.Text);
                Assert.Equal(App_Theme_Colors_Manager.GRID_RGULAR_ROW_COLORS.Back_Color, Grid.Rows[0].DefaultCellStyle.BackColor);

                // A start bit past the 512-bit frame makes the row invalid again.
                Edit(D, 5, 0, "512");
                Assert.Equal("0", Valid_Label.Text);
                // Setting the start bit back to 8 restores validity before the scaling steps.
                Edit(D, 5, 0, "8");

                // A factor of 0.125 is stored as the fraction 1/8 in columns 7 and 8, and column 9
                // shows the decimal again.
                Edit(D, 9, 0, "0.125");
                Assert.Equal("1", Grid[7, 0].Value);
                Assert.Equal("8", Grid[8, 0].Value);
                Assert.Equal("0.125", Grid[9, 0].Value);
                // A factor that is not a number keeps the stored fraction.
                Edit(D, 9, 0, "abc");
                Assert.Equal("8", Grid[8, 0].Value);
                Assert.Equal("0.125", Grid[9, 0].Value);

                D.On_Dialog = Dlg =>
                {
                    ((NumericUpDown)Form_Driver.Member(Dlg, "Bit_Mask_NumericUpDown")).Value = 0x7FF;
                    ((NumericUpDown)Form_Driver.Member(Dlg, "Value_NumericUpDown")).Value = 0x1A0;
                    ((Button)Form_Driver.Member(Dlg, "Ok_Button")).PerformClick();
                };
                // Double-clicking the mask or value header opens the filter dialog modally; the
                // handler above fills it in and presses OK, and the cells then show both numbers
                // in hex: 0x7FF as "7FF", 0x1A0 as "1A0".
                D.Call("On_CAN_Engine_Parameter_Grid_Header_ID_Double_Click", null, new DataGridViewCellEventArgs(11, 0));
                Assert.Equal("7FF", Grid[11, 0].Value);
                Assert.Equal("1A0", Grid[12, 0].Value);
                // The mask also reaches the row's object in Params_List, not only the grid cell.
                Assert.Equal(0x7FF, D.Get<System.Collections.Generic.List<CAN_Engine_Parameter_Object>>("Params_List")[0].Filter_Mask);

                // Cancel leaves the cells as they were.
                D.On_Dialog = Dlg => ((Button)Form_Driver.Member(Dlg, "Cancel_Button")).PerformClick();
                D.Call("On_CAN_Engine_Parameter_Grid_Header_ID_Double_Click", null, new DataGridViewCellEventArgs(12, 0));
                Assert.Equal("1A0", Grid[12, 0].Value);

                Grid.CurrentCell = Grid[3, 0];
                // Resets the current cell's row, row 0, after a confirmation naming its parameter;
                // since Answer is Yes, columns 2 and 11 go back to "0" and the row is invalid
                // again.
                D.Click("Reset_Parameter_Details_Button_Click");
                Assert.Contains("Are You Sure You Want To Reset Vehicle Speed's Details To Default?", D.Messages);
                Assert.Equal("0", Grid[2, 0].Value);
                Assert.Equal("0", Grid[11, 0].Value);
                Assert.Equal("0", Valid_Label.Text);

                // Row 3 is made valid so the reset-all menu item has something to undo.
                Edit(D, 2, 3, "100");
                Edit(D, 6, 3, "1");
                Assert.Equal("1", Valid_Label.Text);
                Grid.CurrentCell = Grid[2, 3];
                // The menu handler picks its action from the sender, so the menu item itself is
                // passed.
                D.Call("On_CAN_Engine_Parameters_Grid_Right_Click_Menu_Selected", D.Get<ToolStripMenuItem>("Reset_All_Parameters_Details"), EventArgs.Empty);
                Assert.Equal("0", Grid[2, 3].Value);
                Assert.Equal("0", Valid_Label.Text);

                // Answering No keeps the row.
                Edit(D, 2, 3, "100");
                Edit(D, 6, 3, "1");
                // With No as the answer, the single-row reset from the menu leaves row 3's value
                // in place.
                D.Answer = DialogResult.No;
                D.Call("On_CAN_Engine_Parameters_Grid_Right_Click_Menu_Selected", D.Get<ToolStripMenuItem>("Reset_Parameter_Details"), EventArgs.Empty);
                Assert.Equal("100", Grid[2, 3].Value);
            }
        }

        [Fact]
        public void Theme_Choice_Is_Kept_For_The_Next_Start_And_About_Shows_The_Version()
        {
            using (Form_Driver D = new Form_Driver())
            {
                // The theme is global and kept between starts, so the test toggles it twice and
                // ends as it began, leaving other tests on the original theme.
                bool Was_Dark = App_Theme_Colors_Manager.Is_Dark_Theme;
                D.Click("On_Change_Theme_Colors_Button_Click");
                Assert.Equal(!Was_Dark, App_Theme_Colors_Manager.Is_Dark_Theme);
                Color Light_Back = D.Get<DataGridView>("Parameters_Grid").BackgroundColor;

                // A second window opened now must start in the new theme and give its grid the
                // same background colour.
                using (Form_Driver Next = new Form_Driver())
                {
                    Assert.Equal(!Was_Dark, App_Theme_Colors_Manager.Is_Dark_Theme);
                    Assert.Equal(Light_Back, Next.Get<DataGridView>("Parameters_Grid").BackgroundColor);
                }

                D.Click("On_Change_Theme_Colors_Button_Click");
                Assert.Equal(Was_Dark, App_Theme_Colors_Manager.Is_Dark_Theme);

                D.Click("On_About_Button_Click");
                // The about text is read from the message box the driver captured.
                Assert.Contains("Major Version Number :  1\n", D.Messages.Last());
                Assert.Contains("Minor Version Number :  00\n", D.Messages.Last());
                Assert.StartsWith("AIS220 Device Monitor Version: 1.00", D.Form.Text);
            }
        }

        [Fact]
        public void Device_Type_Change_Rebuilds_Global_Settings_And_Search_Filters_Them()
        {
            using (Form_Driver D = new Form_Driver())
            {
                Global_Settings_Grid_User_Ctrl Settings = D.Get<Global_Settings_Grid_User_Ctrl>("Device_Global_Settings_Grid");
                DataGridView Settings_Grid = (DataGridView)Form_Driver.Member(Settings, "Settings_Grid");

                Settings.Set_Numeric_UINT16_Value(APP_CONST.Param__Configuration_ID, 555);
                Settings.Set_Parameter_Bool_Value(APP_CONST.Param__Cnabus_Silent_Mode, 1);
                Assert.Equal(555, Settings.Get_Numeric_UINT16_Value(APP_CONST.Param__Configuration_ID));

                ToolStripComboBox Device_Type = (ToolStripComboBox)D.Get<MenuStrip>("mainMenu").Items["Device_Type_ComboBox"];
                Device_Type.SelectedIndex = (int)Device_Types_Enum.IData_Device;
                Form_Driver.Pump(300);
                Assert.Equal(12, Settings_Grid.RowCount);
                Assert.Equal(100, Settings.Get_Numeric_UINT16_Value(APP_CONST.Param__Configuration_ID));
                Assert.Equal(0, Settings.Get_Parameter_Bool_Value(APP_CONST.Param__Cnabus_Silent_Mode));

                TextBox Search = (TextBox)Form_Driver.Member(Settings, "Search_TextBox");
                Search.Text = "debounce";
                Assert.Equal(2, Settings_Grid.Rows.Cast<DataGridViewRow>().Count(R => R.Visible));
                Search.Text = "";
                Assert.Equal(12, Settings_Grid.Rows.Cast<DataGridViewRow>().Count(R => R.Visible));
            }
        }
    }
}
