/*
 * Serves the device logger, global settings and parameter event history parts of the monitor's
 * main window. Each command handler first calls Reset_Communication_Variabels, appends one
 * prepared command to Commands_List, then sets the matching Send_..._Command flag and calls
 * Set_Button_States(true). Logger events are shown one per row in Logger_Grid, and each row also
 * holds its Device_Logger_Event_Object so that double-click and save can reuse it; save and open
 * convert the list to and from bytes through Global_Functions. Global settings move between
 * Device_Global_Settings_Grid and a Device_Global_Settings_Object, with four on/off options packed
 * into bits 0 to 3 of Global_Settings_BitMask.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace AIS220_Device_Monitor
{
	public partial class Main_Form_Dlg : Form
	{
		#region Class Data

		private IContainer components;
		private ToolTip toolTip1;
		private ContextMenuStrip Params_Grid_Right_Click_Menu;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem Send_Param_To_Device;
		private ToolStripMenuItem Load_Param_From_Device;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripMenuItem Send_All_Params_To_Device;
		private ToolStripMenuItem Load_All_Params_From_Device;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripMenuItem Reset_Parameter_Details;
		private ToolStripMenuItem Reset_All_Parameters_Details;
		private ImageList Imanges;
		private SaveFileDialog Save_File_Dlg;
		private OpenFileDialog Open_File_Dlg;
		private System.Windows.Forms.Panel Led_TX;
		private System.Windows.Forms.Panel Led_RX;
		private ToolStripStatusLabel Version_Status_Label;
		private ToolStripProgressBar Progress_Status_Bar;
		private ToolStripStatusLabel Status_Label;
		private StatusStrip statusStrip1;
		private System.IO.Ports.SerialPort PortConection;
		private Button Save_Parameters_Events_History_Button;
		private Button Clear_Parameters_Events_History_Button;
		private CheckBox Show_Values_In_Hex_Format;
		private CheckBox Always_Add_Parameter_Event_CheckBox;
		private Label Total_Parameters_Event_Count_Label;
		private DataGridView Parameters_Events_Grid;
		private GroupBox groupBox17;
		private object Last_Time_Send_Message_To_Device;
		private Version_Upgrade_Manager VERSION_UPGRADE;
		/// <summary>
		/// Holds the parameter definitions that the name lookup and existence check at the end of
		/// this class search by Parameter_ID.
		/// </summary>
		private List<CAN_Engine_Parameter_Object> Params_List;
		private List<Byte> Params_Events_Data_List;
		private TabPage Page4;
		/// <summary>
		/// Each command handler below appends exactly one prepared command here after
		/// Reset_Communication_Variabels, and then checks the count before it marks the command as
		/// pending.
		/// </summary>
		private List<string> Commands_List;
		private List<List<Byte>> Recieved_Messages_List;
		private string OpenFileName;
		private string SaveFileName;
		private string Vesrion_Upgrade_File_Name;
		private string Vesrion_Upgrade_Section_Name;
		private int Commands_List_Position;
		private int Send_Command_Total_Retries;
		private int Device_Connection_Status;
		private int Total_Messages_Recieved_Counter;
		private bool Send_Version_Upgrade_Command;
		private bool Send_Load_Version_Command;
		private bool Send_Update_Parameters_Command;
		private bool Send_Load_Parameters_Command;
		private bool Send_Update_Global_Parameters_Command;
		private bool Send_Load_Global_Parameters_Command;
		private bool Send_Delete_Parameter_Command;
		private bool Send_Set_To_Defaults_Command;
		private bool Send_Do_Reset_Command;
		private bool Send_Get_Diagnostic_Command;
		private bool Send_Read_Device_Logger_Command;
		private bool Send_Delete_Device_Logger_Command;
		private bool Is_Can_Change_BaudRate;
		private bool IS_HAVE_CHANGE_IN_SETTINGS;
		private bool IS_CAN_PROCESS_CHANGE_DEVICE_TYPE;
		private List<List<Byte>> Logger_Data_Messages_List;
		private TabPage Page_Device_Logger;
		private DataGridView Logger_Grid;
		private Button Read_Device_Logger_Button;
		private Button Delete_Device_Logger_Button;
		private Button Save_Device_Logger_Button;
		private Button Open_Device_Logger_Button;
		private Button Reset_Parameter_Details_Button;
		private Button Reset_All_Parameters_Button;
		private Label Total_Valid_Params_Label;
		private SplitContainer splitContainer1;
		private Button Set_Globals_Params_To_Defult;
		private Button Do_Reset_Button;
		private Button Load_Global_Parameters;
		private Button Send_Global_Parameters;
		private Button ConnectButton;
		private Button DisconnectButton;
		private Button Load_Parameters_Button;
		private Button Send_Params_Button;
		private TabControl tabControl1;
		private TabPage Page_CAN_Engine_Parameters;
		private DataGridView Parameters_Grid;
		private ToolStripMenuItem Get_Diagnostic_From_Device_Button;
		private ToolStripMenuItem aboutToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem;
		private ToolStripMenuItem exitToolStripMenuItem;
		private ToolStripMenuItem saveAsToolStripMenuItem;
		private ToolStripMenuItem mnuItemSave;
		private ToolStripSeparator toolStripSeparator12;
		private ToolStripMenuItem MnuItemOpen;
		private ToolStripMenuItem fileToolStripMenuItem1;
		private MenuStrip mainMenu;
		private Timer Communication_Timer;
		private TabPage Page_Global_Settings;
		private Global_Settings_Grid_User_Ctrl Device_Global_Settings_Grid;
		private SplitContainer splitContainer9;
		private GroupBox groupBox5;
		private Button Start_Burn_Button;
		private Label label4;
		private ComboBox Version_Id_Combo_Box;
		private Button Open_Version_File_Button;
		private ToolStripMenuItem Change_GUI_Colors_Button;
		private ToolStripSeparator toolStripSeparator18;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
		private DataGridViewTextBoxColumn Column7;
		private DataGridViewTextBoxColumn Column_Param_Name;
		private DataGridViewTextBoxColumn Column_Param_ID;
		private DataGridViewTextBoxColumn Column_Header_ID;
		private DataGridViewTextBoxColumn Column10;
		private DataGridViewTextBoxColumn Column11;
		private DataGridViewTextBoxColumn Column_Start_Bit;
		private DataGridViewTextBoxColumn Column_Bit_Count;
		private DataGridViewTextBoxColumn Column_Multiply;
		private DataGridViewTextBoxColumn Column_Divide;
		private DataGridViewTextBoxColumn Column6;
		private DataGridViewTextBoxColumn Column_Offset;
		private DataGridViewTextBoxColumn Column_Filter_Mask;
		private DataGridViewTextBoxColumn Column_Filter_Value;
		private DataGridViewCheckBoxColumn Column_FMS;
		private DataGridViewCheckBoxColumn Column_Little_End;
		private DataGridViewCheckBoxColumn Column_Is_Signed;
		private DataGridViewCheckBoxColumn Column_Is_Reset_On_Ignition_Changes;
		private DataGridViewTextBoxColumn Column_Trigger_Active_Value;
		private ComboBox Star_Link_Type_Combo;
		private ComboBox ComComboBox;
		private DataGridViewTextBoxColumn Column_Logger_Slot;
		private DataGridViewTextBoxColumn Column_Logger_Trigger_Type;
		private DataGridViewTextBoxColumn Column_Logger_Is_Locked;
		private DataGridViewTextBoxColumn Column_Logger_Time_Zero;
		private DataGridViewTextBoxColumn Column_Logger_Sequence_Number;
		private DataGridViewTextBoxColumn Column_Logger_Data_Length;
		private DataGridViewTextBoxColumn Column_Logger_Raw_Data;
		private DataGridViewTextBoxColumn Column_Data_Object;
		private Button Reset_Logger_Events_From_GUI_Button;
		private GroupBox groupBox2;
		private GroupBox groupBox4;
		private GroupBox groupBox3;

		#endregion

		#region Events

		/// <summary>
		/// Queues one read-logger command built with the current binary and FD choices and the
		/// argument 0.
		/// </summary>
		private void On_Read_Device_Logger_Button_Click(object sender, EventArgs e)
		{
			// The reset runs before the Add, so the new command is queued only after the
			// communication variables have been reset.
			Reset_Communication_Variabels();

			Commands_List.Add(Message_Builder_Manager.Prepare_Read_Device_Logger_Command(IS_SEND_DATA_BINARY(), 0, IS_FD_DEVICE()));

			// Only a non-empty queue sets the pending flag and calls Set_Button_States(true);
			// otherwise an error box is shown and no flag is set.
			if (Commands_List != null && Commands_List.Count > 0)
			{
				Send_Read_Device_Logger_Command = true;
				Set_Button_States(true);
			}
			else
			{
				MessageBox.Show("There Was An Error In The Definitions - Command Not Sent.", "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Same flow as the read handler, but it runs only after the user confirms. Answering No
		/// skips the reset and queues nothing.
		/// </summary>
		private void On_Delete_Device_Logger_Button_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Are You Sure You Want To Delete All Logger Events From The Device?", "AIS220 Device Monitor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				Reset_Communication_Variabels();

				Commands_List.Add(Message_Builder_Manager.Prepare_Delete_Device_Logger_Command(IS_SEND_DATA_BINARY(), 0, IS_FD_DEVICE()));
				if (Commands_List != null && Commands_List.Count > 0)
				{
					Send_Delete_Device_Logger_Command = true;
					Set_Button_States(true);
				}
				else
				{
					MessageBox.Show("There Was An Error In The Definitions - Command Not Sent.", "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Clears only the rows shown in the window; no command is queued, so the events stored on
		/// the device are not touched.
		/// </summary>
		private void On_Reset_Logger_Events_From_GUI_Button_Click(object sender, EventArgs e)
		{
			Logger_Grid.Rows.Clear();
		}

		/// <summary>
		/// Replaces the grid contents with the given events, one row each. A null or empty list
		/// leaves the grid empty and disabled, because the clear runs before the check.
		/// </summary>
		private void Add_Device_Logger_Events_To_Grid(List<Device_Logger_Event_Object> Events_To_Add_List)
		{
			Logger_Grid.Rows.Clear();
			if (Events_To_Add_List != null && Events_To_Add_List.Count > 0)
			{
				for (int Index = 0; Index < Events_To_Add_List.Count; Index++)
				{
					Device_Logger_Event_Object Event = Events_To_Add_List[Index];
					// Rows.Add returns the new row's index, and the cells below are written
					// through that index.
					int New_Index = Logger_Grid.Rows.Add();

					// The theme is applied to the new row before its cell values are filled in.
					Theme_Manager.Apply_To_Grid_Row(Logger_Grid.Rows[New_Index], false, false);
					Logger_Grid[APP_CONST.LOGGER_SLOT_COL, New_Index].Value = Event.Slot_Index.ToString();
					Logger_Grid[APP_CONST.LOGGER_TRIGGER_TYPE_COL, New_Index].Value = Global_Functions.Get_EDR_Trigger_Type_Description(Event.Trigger_Type);
					// Any nonzero Is_Locked value shows as "Yes", so 1 and 255 both give "Yes" and
					// only 0 gives "No".
					Logger_Grid[APP_CONST.LOGGER_IS_LOCKED_COL, New_Index].Value = (Event.Is_Locked != 0) ? ("Yes") : ("No");
					Logger_Grid[APP_CONST.LOGGER_TIME_ZERO_COL, New_Index].Value = Event.Time_Zero_Timestamp_Min.ToString();
					Logger_Grid[APP_CONST.LOGGER_SEQUENCE_NUMBER_COL, New_Index].Value = Event.Event_Sequence_Number.ToString();
					Logger_Grid[APP_CONST.LOGGER_DATA_LENGTH_COL, New_Index].Value = Event.Snapshot_Data_Len.ToString();
					Logger_Grid[APP_CONST.LOGGER_RAW_DATA_COL, New_Index].Value = Global_Functions.Get_Data_List_As_Hex_String(Event.Snapshot_Data);
					// Stores the event object itself in this cell. The double-click details dialog
					// and the save handler both read it back from here instead of parsing the text
					// columns.
					Logger_Grid[APP_CONST.LOGGER_EVENT_DATA_COL, New_Index].Value = Event;
				}
			}

			// The grid can be used only while it has at least one row, so an empty load leaves it
			// disabled.
			Logger_Grid.Enabled = (Logger_Grid.RowCount > 0);
			Logger_Grid.Refresh();
		}

		/// <summary>
		/// Opens the details dialog for the double-clicked event. A header click gives RowIndex -1
		/// and is ignored by the range check.
		/// </summary>
		private void On_Logger_Grid_Cell_Double_Click(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				if (e.RowIndex >= 0 && e.RowIndex < Logger_Grid.RowCount)
				{
					// The cast fails for a cell that holds some other type, and the catch below
					// drops that exception with no message.
					Device_Logger_Event_Object Logger_Event = (Device_Logger_Event_Object)Logger_Grid[APP_CONST.LOGGER_EVENT_DATA_COL, e.RowIndex].Value;
					// A row whose data cell is null is treated as an empty slot and shows an
					// information box instead of the dialog.
					if (Logger_Event != null)
					{
						using Device_Logger_Event_Details_Dlg Logger_Event_Details_Dlg = new Device_Logger_Event_Details_Dlg(Logger_Event);
						Logger_Event_Details_Dlg.ShowDialog(this);
					}
					else
					{
						MessageBox.Show("This Slot Is Empty - No Event Data To Show.", "AIS220 Device Monitor", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// Saves the events held in the grid's data column as one serialized file. It refuses at
		/// once when the grid has no rows.
		/// </summary>
		private void On_Save_Device_Logger_Button_Click(object sender, EventArgs e)
		{
			if (Logger_Grid.RowCount <= 0)
			{
				MessageBox.Show("No Device Logger Data To Save - Read It From The Device (Or Open A File) First.", "AIS220 Device Monitor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			using SaveFileDialog Save_Logger_File_Dlg = new SaveFileDialog();
			Save_Logger_File_Dlg.Filter = "AIS220 Device Logger Files (*.edrlog)|*.edrlog";
			// The suggested name carries the local time as yyyyMMdd_HHmmss, so repeated saves get
			// different default names.
			Save_Logger_File_Dlg.FileName = "DeviceLogger_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".edrlog";

			if (Save_Logger_File_Dlg.ShowDialog() == DialogResult.OK)
			{
				try
				{
					List<Device_Logger_Event_Object> Events_List = new List<Device_Logger_Event_Object>();
					// Rows whose data cell is null are left out. Rows whose cast fails are also
					// left out, because the exception is caught for that row alone.
					for (int Index = 0; Index < Logger_Grid.RowCount; Index++)
					{
						try
						{
							Device_Logger_Event_Object Logger_Event = (Device_Logger_Event_Object)Logger_Grid[APP_CONST.LOGGER_EVENT_DATA_COL, Index].Value;
							if (Logger_Event != null) Events_List.Add(Logger_Event);
						}
						catch { }
					}

					// If no row held an event object, nothing is written and "Save Failed." is
					// shown.
					if (Events_List != null && Events_List.Count > 0)
					{
						// The whole serialized byte array is written in one call, and any existing
						// file at that path is replaced.
						File.WriteAllBytes(Save_Logger_File_Dlg.FileName, Global_Functions.Serialize_Events_List(Events_List));
						MessageBox.Show("Device Logger Data Saved Successfully.", "AIS220 Device Monitor", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						MessageBox.Show("Save Failed.", "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				catch (Exception Ex)
				{
					MessageBox.Show("Save Failed: " + Ex.Message, "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Loads a serialized event list and shows it in the grid. The filter also allows any file
		/// type, so a read or deserialize exception is reported as "Can't Open The File".
		/// </summary>
		private void On_Open_Device_Logger_Button_Click(object sender, EventArgs e)
		{
			using OpenFileDialog Open_Logger_File_Dlg = new OpenFileDialog();
			Open_Logger_File_Dlg.Filter = "AIS220 Device Logger Files (*.edrlog)|*.edrlog|All Files (*.*)|*.*";

			if (Open_Logger_File_Dlg.ShowDialog() == DialogResult.OK)
			{
				try
				{
					byte[] File_Bytes = File.ReadAllBytes(Open_Logger_File_Dlg.FileName);
					List<Device_Logger_Event_Object> Events_List = Global_Functions.Deserialize_Events_List(File_Bytes);

					// The grid is rebuilt only after both the read and the deserialize calls
					// succeed. If either throws, the rows already shown stay as they were.
					Add_Device_Logger_Events_To_Grid(Events_List);
				}
				catch (Exception Ex)
				{
					MessageBox.Show("Can't Open The File - " + Ex.Message, "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Builds the global settings object from the grid and queues it as one send command.
		/// </summary>
		private void On_Send_CAN_Engine_Global_Settings_Button_Click(object sender, EventArgs e)
		{
			Reset_Communication_Variabels();

			Device_Global_Settings_Object GL = Get_Global_Parameters_Object_From_GUI();
			// A null object means reading the grid threw and the error was already shown, so
			// nothing is queued and no second message appears.
			if (GL != null)
			{
				// The settings go to the command builder as the byte list from
				// Get_Params_As_Binary_List, together with the same binary and FD flags used by
				// the other commands.
				Commands_List.Add(Message_Builder_Manager.Prepare_Send_Global_Parameters_Commands(GL.Get_Params_As_Binary_List(), IS_SEND_DATA_BINARY(), 0, IS_FD_DEVICE()));
				if (Commands_List != null && Commands_List.Count > 0)
				{
					Send_Update_Global_Parameters_Command = true;
					Set_Button_States(true);
				}
				else
				{
					MessageBox.Show("There Was An Error In The Global Parameters - Command Not Sent.", "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Queues the command that reads the global settings back from the device, following the
		/// same reset, queue, flag and button flow.
		/// </summary>
		private void On_Load_CAN_Engine_Global_Settings_Button_Click(object sender, EventArgs e)
		{
			Reset_Communication_Variabels();

			Commands_List.Add(Message_Builder_Manager.Prepare_Load_Global_Parameters_Command(IS_SEND_DATA_BINARY(), 0, IS_FD_DEVICE()));
			if (Commands_List != null && Commands_List.Count > 0)
			{
				Send_Load_Global_Parameters_Command = true;
				Set_Button_States(true);
			}
			else
			{
				MessageBox.Show("There Was An Error In The Definitions - Command Not Sent.", "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Asks for confirmation first; only a Yes resets the communication state and queues the
		/// set-to-defaults command.
		/// </summary>
		private void On_Set_CAN_Engine_Global_Settings_To_Defaults_Button_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Are You Sure You Want To Set All Global Parameters To Their Default Values?", "AIS220 Device Monitor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				Reset_Communication_Variabels();

				Commands_List.Add(Message_Builder_Manager.Prepare_Set_To_Defaults_Command(IS_SEND_DATA_BINARY(), 0, IS_FD_DEVICE()));
				if (Commands_List != null && Commands_List.Count > 0)
				{
					Send_Set_To_Defaults_Command = true;
					Set_Button_States(true);
				}
				else
				{
					MessageBox.Show("There Was An Error In The Definitions - Command Not Sent.", "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Reads every global setting from the grid into a new object. If any getter throws, the
		/// message is shown and null is returned, so callers must check for null.
		/// </summary>
		private Device_Global_Settings_Object Get_Global_Parameters_Object_From_GUI()
		{
			try
			{
				Device_Global_Settings_Object Global_Params_Object = new Device_Global_Settings_Object();

				// Each checked option adds its own bit: 0x1 silent mode, 0x2 57600 baud
				// processing, 0x4 ignition-off processing, 0x8 ignition-off high-speed mode. For
				// example, silent and ignition-off checked give 0x1 + 0x4 = 0x5. Bits above 3 are
				// always zero.
				UInt32 Global_Settings_Mask = 0;
				if (Device_Global_Settings_Grid.Get_Parameter_Bool_Value(APP_CONST.Param__Cnabus_Silent_Mode) != 0)
					Global_Settings_Mask += 0x00000001;
				if (Device_Global_Settings_Grid.Get_Parameter_Bool_Value(APP_CONST.Param__Process_Communication_On_57600_BaudRate) != 0)
					Global_Settings_Mask += 0x00000002;
				if (Device_Global_Settings_Grid.Get_Parameter_Bool_Value(APP_CONST.Param__Process_Canbus_When_Ign_Off) != 0)
					Global_Settings_Mask += 0x00000004;
				if (Device_Global_Settings_Grid.Get_Parameter_Bool_Value(APP_CONST.Param__Process_Canbus_When_Ign_Off_In_High_Speed_Mode) != 0)
					Global_Settings_Mask += 0x00000008;
				Global_Params_Object.Global_Settings_BitMask = Global_Settings_Mask;

                // Each value is read with the getter that matches its field width: UINT16 for the
                // ID, report times and reset delay, and byte for the debounce times.
                Global_Params_Object.Configuration_ID = Device_Global_Settings_Grid.Get_Numeric_UINT16_Value(APP_CONST.Param__Configuration_ID);
				Global_Params_Object.Periodic_Report_Ignition_On_Global_Time = Device_Global_Settings_Grid.Get_Numeric_UINT16_Value(APP_CONST.Param__Periodic_Report_Ignition_On_Global_Time);
				Global_Params_Object.Periodic_Report_Ignition_Off_Global_Time = Device_Global_Settings_Grid.Get_Numeric_UINT16_Value(APP_CONST.Param__Periodic_Report_Ignition_Off_Global_Time);
				Global_Params_Object.Delay_Time_Before_Reset_Parameters_And_Rules = Device_Global_Settings_Grid.Get_Numeric_UINT16_Value(APP_CONST.Param__Delay_Time_Before_Reset_Parameters_And_Rules);
				Global_Params_Object.Debounce_Time_For_Ignition_On = Device_Global_Settings_Grid.Get_Numeric_Byte_Value(APP_CONST.Param__Debounce_Time_For_Ignition_On);
				Global_Params_Object.Debounce_Time_For_Ignition_Off = Device_Global_Settings_Grid.Get_Numeric_Byte_Value(APP_CONST.Param__Debounce_Time_For_Ignition_Off);
				// The two baud rates come from the grid's combo box cells, not from numeric cells.
				Global_Params_Object.Classical_CAN_Baud_Rate = Device_Global_Settings_Grid.Get_ComboBox_Value(APP_CONST.Param__Classical_CAN_Baud_Rate);
				Global_Params_Object.FD_CAN_Baud_Rate = Device_Global_Settings_Grid.Get_ComboBox_Value(APP_CONST.Param__FD_CAN_Baud_Rate);

				return Global_Params_Object;
			}
			catch (Exception Ex)
			{
				MessageBox.Show(Ex.Message, "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return null;
		}

		/// <summary>
		/// Does the reverse of the reader above. A null object changes nothing, and the writes are
		/// wrapped in Begin_Update and End_Update.
		/// </summary>
		private void Set_Global_Parameters_Values_On_Gui_From_Object(Device_Global_Settings_Object Object)
		{
			if (Object != null)
			{
				Device_Global_Settings_Grid.Begin_Update();
                Device_Global_Settings_Grid.Set_Numeric_UINT16_Value(APP_CONST.Param__Configuration_ID, Object.Configuration_ID);
				Device_Global_Settings_Grid.Set_Numeric_UINT16_Value(APP_CONST.Param__Periodic_Report_Ignition_On_Global_Time, Object.Periodic_Report_Ignition_On_Global_Time);
				Device_Global_Settings_Grid.Set_Numeric_UINT16_Value(APP_CONST.Param__Periodic_Report_Ignition_Off_Global_Time, Object.Periodic_Report_Ignition_Off_Global_Time);
				Device_Global_Settings_Grid.Set_Numeric_UINT16_Value(APP_CONST.Param__Delay_Time_Before_Reset_Parameters_And_Rules, Object.Delay_Time_Before_Reset_Parameters_And_Rules);
				Device_Global_Settings_Grid.Set_Numeric_Byte_Value(APP_CONST.Param__Debounce_Time_For_Ignition_On, Object.Debounce_Time_For_Ignition_On);
				Device_Global_Settings_Grid.Set_Numeric_Byte_Value(APP_CONST.Param__Debounce_Time_For_Ignition_Off, Object.Debounce_Time_For_Ignition_Off);
				Device_Global_Settings_Grid.Set_ComboBox_Value(APP_CONST.Param__Classical_CAN_Baud_Rate, Object.Classical_CAN_Baud_Rate);
				Device_Global_Settings_Grid.Set_ComboBox_Value(APP_CONST.Param__FD_CAN_Baud_Rate, Object.FD_CAN_Baud_Rate);

				// Each option is set to 1 when its bit is set and 0 otherwise. A mask of 0x5 turns
				// on silent mode and ignition-off processing and turns the other two off. Bits
				// above 3 are ignored.
				Device_Global_Settings_Grid.Set_Parameter_Bool_Value(APP_CONST.Param__Cnabus_Silent_Mode, (Object.Global_Settings_BitMask & 0x00000001) != 0 ? (byte)1 : (byte)0);
				Device_Global_Settings_Grid.Set_Parameter_Bool_Value(APP_CONST.Param__Process_Communication_On_57600_BaudRate, (Object.Global_Settings_BitMask & 0x00000002) != 0 ? (byte)1 : (byte)0);
				Device_Global_Settings_Grid.Set_Parameter_Bool_Value(APP_CONST.Param__Process_Canbus_When_Ign_Off, (Object.Global_Settings_BitMask & 0x00000004) != 0 ? (byte)1 : (byte)0);
				Device_Global_Settings_Grid.Set_Parameter_Bool_Value(APP_CONST.Param__Process_Canbus_When_Ign_Off_In_High_Speed_Mode, (Object.Global_Settings_BitMask & 0x00000008) != 0 ? (byte)1 : (byte)0);

				Device_Global_Settings_Grid.End_Update();
			}
		}

		/// <summary>
		/// Clears the grid and adds every global setting again, using the values of a newly built
		/// Device_Global_Settings_Object as defaults.
		/// </summary>
		private void Build_Device_Global_Settings_Grid()
		{
			try
			{
				Device_Global_Settings_Grid.Clear_Parameters();
				Device_Global_Settings_Grid.Begin_Update();

				Device_Global_Settings_Object Device_Default_Global_Settings = new Device_Global_Settings_Object();
                Device_Global_Settings_Grid.Add_Parameter(APP_CONST.Param__Configuration_ID, Device_Default_Global_Settings.Configuration_ID);
				Device_Global_Settings_Grid.Add_Parameter(APP_CONST.Param__Periodic_Report_Ignition_On_Global_Time, Device_Default_Global_Settings.Periodic_Report_Ignition_On_Global_Time);
				Device_Global_Settings_Grid.Add_Parameter(APP_CONST.Param__Periodic_Report_Ignition_Off_Global_Time, Device_Default_Global_Settings.Periodic_Report_Ignition_Off_Global_Time);
				Device_Global_Settings_Grid.Add_Parameter(APP_CONST.Param__Delay_Time_Before_Reset_Parameters_And_Rules, Device_Default_Global_Settings.Delay_Time_Before_Reset_Parameters_And_Rules);
				Device_Global_Settings_Grid.Add_Parameter(APP_CONST.Param__Debounce_Time_For_Ignition_On, Device_Default_Global_Settings.Debounce_Time_For_Ignition_On);
				Device_Global_Settings_Grid.Add_Parameter(APP_CONST.Param__Debounce_Time_For_Ignition_Off, Device_Default_Global_Settings.Debounce_Time_For_Ignition_Off);
				Device_Global_Settings_Grid.Add_Parameter(APP_CONST.Param__Classical_CAN_Baud_Rate, Device_Default_Global_Settings.Classical_CAN_Baud_Rate);
				Device_Global_Settings_Grid.Add_Parameter(APP_CONST.Param__FD_CAN_Baud_Rate, Device_Default_Global_Settings.FD_CAN_Baud_Rate);

				// The boolean options are added as bool values taken from the default mask, one
				// bit each. The setter above passes them as byte 1 or 0 instead.
				Device_Global_Settings_Grid.Add_Parameter(APP_CONST.Param__Cnabus_Silent_Mode, (Device_Default_Global_Settings.Global_Settings_BitMask & 0x00000001) != 0);
				Device_Global_Settings_Grid.Add_Parameter(APP_CONST.Param__Process_Communication_On_57600_BaudRate, (Device_Default_Global_Settings.Global_Settings_BitMask & 0x00000002) != 0);
				Device_Global_Settings_Grid.Add_Parameter(APP_CONST.Param__Process_Canbus_When_Ign_Off, (Device_Default_Global_Settings.Global_Settings_BitMask & 0x00000004) != 0);
				Device_Global_Settings_Grid.Add_Parameter(APP_CONST.Param__Process_Canbus_When_Ign_Off_In_High_Speed_Mode, (Device_Default_Global_Settings.Global_Settings_BitMask & 0x00000008) != 0);
			}
			catch (Exception Ex)
			{
				MessageBox.Show(Ex.Message);
			}
			// End_Update and the sort run after the try block, so they still happen when adding a
			// parameter throws and only part of the list was added.
			Device_Global_Settings_Grid.End_Update();
			Device_Global_Settings_Grid.Sort_By_Parameter_ID(true);
		}

		/// <summary>
		/// Writes every row of the event grid to a CSV file with a header line. It does nothing at
		/// all when the grid is empty.
		/// </summary>
		private void On_Save_Parameters_Events_History_Button_Click(object sender, EventArgs e)
		{
			if (Parameters_Events_Grid.RowCount > 0)
			{
				try
				{
					Save_File_Dlg.Title = "Create Parameters Data Report Log file";
					Save_File_Dlg.DefaultExt = "Csv";
					Save_File_Dlg.FileName = "*.Csv";
					Save_File_Dlg.Filter = "Parameters Data Report Log file(*.Csv)|*.Csv";
					if (Save_File_Dlg.ShowDialog() == DialogResult.OK)
					{
						using System.IO.StreamWriter Log_File = new System.IO.StreamWriter(Save_File_Dlg.FileName);
						Log_File.AutoFlush = true;
						Log_File.BaseStream.Position = 0;
						if (Parameters_Events_Grid.RowCount > 0)
						{
							Log_File.WriteLine("Parameter ID,Parameter Name,Parameter Last Value,Update Time,Message Type");
							foreach (DataGridViewRow Row in Parameters_Events_Grid.Rows)
							{
								// A null cell becomes an empty field through ?.ToString(). Values
								// are joined with commas exactly as they are, with no quoting.
								Log_File.WriteLine(Row.Cells[APP_CONST.EVENT_PARAM_ID_COL].Value?.ToString() + "," + Row.Cells[APP_CONST.EVENT_PARAM_NAME_COL].Value?.ToString() + "," + Row.Cells[APP_CONST.EVENT_PARAM_LAST_VALUE_COL].Value?.ToString() + "," + Row.Cells[APP_CONST.EVENT_PARAM_LAST_UPDATE_TIME_STAMP_COL].Value?.ToString() + "," + Row.Cells[APP_CONST.EVENT_PARAM_REPORT_TYPE_COL].Value?.ToString());
							}
						}
						// The file is closed before the success message, and the using declaration
						// disposes the writer again when the block ends.
						Log_File.Close();
						MessageBox.Show("Parameter Event History Saved Successfully.", "AIS220 Device Monitor", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				catch { MessageBox.Show("There Was An Error Saving The Parameter Event History File.", "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error); }
			}
		}

		/// <summary>
		/// Needs at least one row and a Yes answer. It then empties the grid and resets the count
		/// label to "0".
		/// </summary>
		private void On_Clear_Parameters_Events_History_Button_Click(object sender, EventArgs e)
		{
			if (Parameters_Events_Grid.RowCount > 0 && MessageBox.Show("Are You Sure You Want To Delete All Parameter Event History?", "AIS220 Device Monitor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				Parameters_Events_Grid.Rows.Clear();
				Total_Parameters_Event_Count_Label.Text = "0";
			}
		}

		/// <summary>
		/// Finds the first event row whose ID cell, read as hexadecimal text, equals the given ID;
		/// for example "01A4" matches ID 420. If any row's cell fails to parse, the search stops
		/// and returns null, even if a later row would match.
		/// </summary>
		private DataGridViewRow Get_Parameter_Event_Row_From_Parameter_ID(ushort Parameter_ID)
		{
			foreach (DataGridViewRow Row in Parameters_Events_Grid.Rows)
			{
				try
				{
					ushort Row_ID = Convert.ToUInt16((string)Row.Cells[APP_CONST.EVENT_PARAM_ID_COL].Value, 16);
					if (Row_ID == Parameter_ID)
						return Row;
				}
				catch (Exception) { return null; }
			}
			return null;
		}

		/// <summary>
		/// Does a linear search of Params_List, returning the first matching name, or the fixed
		/// "Unknown Parameter Name" text when there is no match.
		/// </summary>
		private string Get_Parameter_Name_From_Parameter_ID(ushort Parameter_ID)
		{
			for (int Index = 0; Index < Params_List.Count; Index++)
			{
				if (Params_List[Index].Parameter_ID == Parameter_ID)
					return Params_List[Index].Parameter_Name;
			}
			return "Unknown Parameter Name";
		}

		/// <summary>
		/// Uses the same linear search by Parameter_ID as the name lookup, but returns only whether
		/// a match exists.
		/// </summary>
		private bool Check_If_Parameter_Exist_Inside_Parameters_List(ushort Parameter_ID)
		{
			for (int Index = 0; Index < Params_List.Count; Index++)
			{
				if (Params_List[Index].Parameter_ID == Parameter_ID)
					return true;
			}
			return false;
		}

        #endregion

    }
}
