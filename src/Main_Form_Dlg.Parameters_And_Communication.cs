/*
 * Edits the CAN engine parameter grid and runs the serial command exchange with the connected
 * device. Grid edits, default resets, filter dialogs and device replies all end in
 * Update_Params_List, which rebuilds Params_List from the grid rows. The send, load and connect
 * handlers fill Commands_List and set a Send_… flag. Set_Button_States(true) then locks the
 * controls. On each Communication_Timer tick, Process_Sending_Messages_To_Device resends the
 * command at Commands_List_Position until a reply arrives or the retries run out.
 * Process_Reading_Messages_To_Device advances the position on success and ends the sequence after
 * the last command or on a failure.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;

namespace AIS220_Device_Monitor
{
    public partial class Main_Form_Dlg : Form
    {
        #region Events Handlers

        /// <summary>
        /// Resets the row that holds the current cell to a fresh CAN_Engine_Parameter_Object's
        /// values after a Yes answer. It then rebuilds Params_List, so the reset row is
        /// re-validated and recounted.
        /// </summary>
        private void Reset_Parameter_Details_Button_Click(object sender, EventArgs e)
        {
            // CurrentCell is null when nothing is selected, so without this check the row lookup
            // below would throw.
            if (Parameters_Grid.CurrentCell != null && Parameters_Grid.CurrentCell.RowIndex < Parameters_Grid.RowCount)
            {
                // The name is only used in the confirmation text; it can be null if the name cell
                // is empty, which just shows an empty name.
                string Param_Name = (string)Parameters_Grid.Rows[Parameters_Grid.CurrentCell.RowIndex].Cells[APP_CONST.PARAM_NAME_COL].Value;
                if (MessageBox.Show("Are You Sure You Want To Reset " + Param_Name + "'s Details To Default?", "AIS220 Device Monitor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    Set_Parameter_Grid_Row_To_Default_Values(Parameters_Grid.CurrentCell.RowIndex);

                    // Update_Params_List also calls Set_Have_Change_In_Settings, so this call is
                    // repeated on purpose only in order, not in effect.
                    Set_Have_Change_In_Settings();
                    Update_Params_List();
                }
            }
            else
            {
                MessageBox.Show("You Must Choose A Parameter Row To Reset.", "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Confirms once and resets every row, unlike the single-row reset above, which needs a
        /// current cell.
        /// </summary>
        private void Reset_All_Parameters_Button_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are You Sure You Want To Reset All Parameters' Details To Default?", "AIS220 Device Monitor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                Reset_All_Parameters_To_Defaults();
            }
        }

        /// <summary>
        /// Queues the commands that write the whole Params_List to the device. Params_List holds
        /// one entry per grid row, invalid rows included as placeholder objects, so the message
        /// builder decides which entries count as valid. Nothing is sent here; the communication
        /// timer sends the queued commands.
        /// </summary>
        private void Send_CAN_Engine_Parameters_Button_Click(object sender, EventArgs e)
        {
            // Clears the previous sequence state before a new one is queued, so a new send starts
            // at the first command with no retries counted.
            Reset_Communication_Variabels();

            // The fourth argument is true here and false in the single-parameter send from the
            // context menu; everything else matches that call.
            Commands_List = Message_Builder_Manager.Prepare_Send_Can_Engine_Parameters_Commands(Params_List, IS_SEND_DATA_BINARY(), GET_ENET_MESSAGE_MAX_SIZE(), true, 0, IS_ZALTAZO());

            // An empty or null list means the builder found nothing to send, so no flag is set and
            // the buttons stay unlocked.
            if (Commands_List != null && Commands_List.Count > 0)
            {
                // This flag tells the reply handling which kind of sequence is running;
                // Set_Button_States(true) locks the controls until the sequence ends.
                Send_Update_Parameters_Command = true;
                Set_Button_States(true);
            }
            else
            {
                MessageBox.Show("No Valid Parameters To Send.", "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Queues a single command asking the device for all parameter definitions; the replies are
        /// handled through Process_Recieved_Message while the timer runs.
        /// </summary>
        private void Load_CAN_Engine_Parameter_Button_Click(object sender, EventArgs e)
        {
            // Commands_List is appended to right after this reset, so the reset has to leave a
            // list that can take the new command.
            Reset_Communication_Variabels();

            Commands_List.Add(Message_Builder_Manager.Prepare_Load_Can_Engine_Parameters_Command(IS_SEND_DATA_BINARY(), GET_ENET_MESSAGE_MAX_SIZE(), 0, IS_FD_DEVICE()));

            if (Commands_List != null && Commands_List.Count > 0)
            {
                // Marks the running sequence as a parameter load, so replies are read as parameter
                // data rather than acknowledgements of a write.
                Send_Load_Parameters_Command = true;
                Set_Button_States(true);
            }
            else
            {
                MessageBox.Show("There Was An Error In The Definitions - Command Not Sent.", "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// When the scaling factor cell is edited, finds the fraction Multiplying1/Multiplying2
        /// with both terms from 1 to 999 that equals the typed factor, or else comes closest to it.
        /// It writes the numerator to the multiply column and the denominator to the divide column.
        /// Example: 2.5 is matched exactly by 5/2, so the row gets 5 and 2. After any cell edit
        /// Params_List is rebuilt, which also rewrites the scaling cell from the stored fraction.
        /// </summary>
        private void On_CAN_Engine_Parameter_Grid_End_Edit(object sender, DataGridViewCellEventArgs e)
        {
            // A factor that is not a number leaves the stored fraction as it is.
            if (e.RowIndex != -1 && e.ColumnIndex == APP_CONST.SCALING_FACTOR_COL && Double.TryParse(Convert.ToString(Parameters_Grid[APP_CONST.SCALING_FACTOR_COL, e.RowIndex].Value), out Double Value))
            {
                // These loop counters are ushort, and the 1000 bound keeps both terms inside the
                // range written to the grid.
                ushort Multiplying1 = 1;
                ushort Multiplying2 = 1;
                ushort Divide1 = 1;
                ushort Divide2 = 1;
                // Despite its name, this holds the best calculated value so far, not a difference;
                // zero means nothing has been stored yet, because a ratio of positive terms is
                // never zero.
                Double Diff_From_Value = 0;
                Double Calculated_Value;
                bool Found_Precsie_Result = false;

                // Both loops stop as soon as an exact match is found, so the first exact pair
                // wins. For 0.5, the pair 1/1 is stored first as the nearest, and then 1/2 matches
                // exactly. When no pair matches, all 999 × 999 pairs are tried.
                for (Multiplying1 = 1; Multiplying1 < 1000 && Found_Precsie_Result == false; Multiplying1++)
                {
                    for (Multiplying2 = 1; Multiplying2 < 1000 && Found_Precsie_Result == false; Multiplying2++)
                    {
                        Calculated_Value = 1.0 * Multiplying1 / Multiplying2;

                        // Exact double equality only holds when the division result and the parsed
                        // value have the same bits, as for 0.5 or 2.5; other factors fall through
                        // to the nearest-pair search.
                        if (Calculated_Value == Value)
                        {
                            Divide1 = Multiplying1;
                            Divide2 = Multiplying2;
                            Found_Precsie_Result = true;
                        }
                        else
                        {
                            // This branch only runs on the first miss, and it seeds the
                            // nearest-value search with that pair.
                            if (Diff_From_Value == 0)
                            {
                                Divide1 = Multiplying1;
                                Divide2 = Multiplying2;
                                Diff_From_Value = Calculated_Value;
                            }
                            else
                            {
                                // A strict comparison keeps the earlier pair on a tie, so among
                                // equally close fractions the one with the smaller numerator is
                                // kept. A factor of 0 or below ends at 1/999, and one above 999
                                // ends at 999/1.
                                if (Math.Abs(Calculated_Value - Value) < Math.Abs(Diff_From_Value - Value))
                                {
                                    Divide1 = Multiplying1;
                                    Divide2 = Multiplying2;
                                    Diff_From_Value = Calculated_Value;
                                }
                            }
                        }
                    }
                }

                // Both values are stored as text, like the rest of the grid's numeric cells,
                // because the row parser reads the cells as strings.
                Parameters_Grid[APP_CONST.MULTIPLY_COL, e.RowIndex].Value = Divide1.ToString();
                Parameters_Grid[APP_CONST.DIVIDE_COL, e.RowIndex].Value = Divide2.ToString();
            }

            // This runs for every ended edit, not only scaling edits, so any change re-validates
            // all rows and refreshes the valid-parameter count.
            Update_Params_List();
        }

        /// <summary>
        /// Double-clicking a filter mask or filter value cell opens the bit-mask dialog, starting
        /// from the row's current hex mask and value. On OK, it writes both results back as
        /// uppercase hex without a prefix.
        /// </summary>
        private void On_CAN_Engine_Parameter_Grid_Header_ID_Double_Click(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the column header row, which has no parameter data.
            if (e.RowIndex != -1)
            {
                if (e.ColumnIndex == APP_CONST.FILTER_MASK_COL || e.ColumnIndex == APP_CONST.FILTER_VALUE_COL)
                {
                    ushort Bit_Mask = 0;
                    ushort Value = 0;

                    try
                    {
                        // Both cells are read as hexadecimal. If the mask parses and the value
                        // does not, the parsed mask is kept and the value stays 0, because the
                        // exception ends the try block after the first assignment.
                        Bit_Mask = Convert.ToUInt16((string)Parameters_Grid[APP_CONST.FILTER_MASK_COL, e.RowIndex].Value, 16);
                        Value = Convert.ToUInt16((string)Parameters_Grid[APP_CONST.FILTER_VALUE_COL, e.RowIndex].Value, 16);
                    }
                    catch (Exception)
                    { }

                    using Build_Parameter_BitMask_Filter_Dlg Bit_Mask_Filter_Builder_Dialog = new Build_Parameter_BitMask_Filter_Dlg(Bit_Mask, Value);
                    // The dialog is themed before it is shown, so it matches the main form.
                    Theme_Manager.Apply(Bit_Mask_Filter_Builder_Dialog);

                    if (DialogHelper.ShowCentered(Bit_Mask_Filter_Builder_Dialog, this) == DialogResult.OK)
                    {
                        Parameters_Grid[APP_CONST.FILTER_MASK_COL, e.RowIndex].Value = Bit_Mask_Filter_Builder_Dialog.Result_Bit_Mask.ToString("X");
                        Parameters_Grid[APP_CONST.FILTER_VALUE_COL, e.RowIndex].Value = Bit_Mask_Filter_Builder_Dialog.Result_Value.ToString("X");
                        // The current cell moves off the filter columns. They are read-only, so
                        // no end-edit follows; the parameter list that is sent and saved is
                        // rebuilt here instead.
                        Parameters_Grid.CurrentCell = Parameters_Grid[APP_CONST.OFFSET_COL, e.RowIndex];
                        Update_Params_List();
                    }
                }
            }
        }

        /// <summary>
        /// Before the context menu opens, sets each item's text and enabled state from the first
        /// selected cell's row. Device send and load items need a direct connection and an empty
        /// Commands_List, so no new sequence can start while one is running. The reset items only
        /// depend on whether a row is selected. Example: with a row selected while disconnected,
        /// only the two reset items are enabled.
        /// </summary>
        private void On_CAN_Engine_Parameters_Grid_Right_Click_Menu_Opening(object sender, CancelEventArgs e)
        {
            DataGridViewSelectedCellCollection Selected_Cells = Parameters_Grid.SelectedCells;
            string Param_Name = "";
            int Row_Index = -1;

            try
            {
                if (Selected_Cells != null && Selected_Cells.Count > 0)
                {
                    // Only the first selected cell decides the row, even when cells from several
                    // rows are selected.
                    Row_Index = Selected_Cells[0].RowIndex;

                    Param_Name = (string)Parameters_Grid.Rows[Row_Index].Cells[APP_CONST.PARAM_NAME_COL].Value;

                    // The name is quoted only when it is not blank, so an empty name yields texts
                    // like "Send Parameter  To Device" with no empty quotes.
                    if (Param_Name.Trim() != "")
                    {
                        Param_Name = "\"" + Param_Name;
                        Param_Name += "\"";
                    }

                    Params_Grid_Right_Click_Menu.Items["Send_Param_To_Device"].Text = "Send Parameter " + Param_Name + " To Device";
                    Params_Grid_Right_Click_Menu.Items["Load_Param_From_Device"].Text = "Load Parameter " + Param_Name + " From Device";
                    Params_Grid_Right_Click_Menu.Items["Send_All_Params_To_Device"].Text = "Send All Parameters To Device";
                    Params_Grid_Right_Click_Menu.Items["Load_All_Params_From_Device"].Text = "Load All Parameters From Device";
                    Params_Grid_Right_Click_Menu.Items["Reset_Parameter_Details"].Text = "Reset " + Param_Name + "'s Details To Default";
                    Params_Grid_Right_Click_Menu.Items["Reset_All_Parameters_Details"].Text = "Reset All Parameters' Details To Default";

                    // Sending and loading need the device connection plus no pending commands;
                    // resetting works offline, so it stays enabled in both branches.
                    if (Device_Connection_Status == (int)DEVICE_CONNECTION_STATUS.DIRECT_CONNECTED && Commands_List.Count == 0)
                    {
                        Params_Grid_Right_Click_Menu.Items["Send_Param_To_Device"].Enabled = true;
                        Params_Grid_Right_Click_Menu.Items["Load_Param_From_Device"].Enabled = true;
                        Params_Grid_Right_Click_Menu.Items["Send_All_Params_To_Device"].Enabled = true;
                        Params_Grid_Right_Click_Menu.Items["Load_All_Params_From_Device"].Enabled = true;
                        Params_Grid_Right_Click_Menu.Items["Reset_Parameter_Details"].Enabled = true;
                        Params_Grid_Right_Click_Menu.Items["Reset_All_Parameters_Details"].Enabled = true;
                    }
                    else
                    {
                        Params_Grid_Right_Click_Menu.Items["Send_Param_To_Device"].Enabled = false;
                        Params_Grid_Right_Click_Menu.Items["Load_Param_From_Device"].Enabled = false;
                        Params_Grid_Right_Click_Menu.Items["Send_All_Params_To_Device"].Enabled = false;
                        Params_Grid_Right_Click_Menu.Items["Load_All_Params_From_Device"].Enabled = false;
                        Params_Grid_Right_Click_Menu.Items["Reset_Parameter_Details"].Enabled = true;
                        Params_Grid_Right_Click_Menu.Items["Reset_All_Parameters_Details"].Enabled = true;
                    }
                }
                else
                {
                    // With no selection, the single-row items cannot refer to a row; only "reset
                    // all" stays available.
                    Params_Grid_Right_Click_Menu.Items["Send_Param_To_Device"].Enabled = false;
                    Params_Grid_Right_Click_Menu.Items["Load_Param_From_Device"].Enabled = false;
                    Params_Grid_Right_Click_Menu.Items["Send_All_Params_To_Device"].Enabled = false;
                    Params_Grid_Right_Click_Menu.Items["Load_All_Params_From_Device"].Enabled = false;
                    Params_Grid_Right_Click_Menu.Items["Reset_Parameter_Details"].Enabled = false;
                    Params_Grid_Right_Click_Menu.Items["Reset_All_Parameters_Details"].Enabled = true;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Runs the context menu item that was clicked, dispatching on the item's Name. The row,
        /// hex parameter ID and quoted name come from the first selected cell, as when the menu
        /// opened. The send-all, load-all and reset-all items reuse the button handlers, passing
        /// null sender and arguments, which those handlers do not read.
        /// </summary>
        private void On_CAN_Engine_Parameters_Grid_Right_Click_Menu_Selected(object sender, EventArgs e)
        {
            DataGridViewSelectedCellCollection Selected_Cells = Parameters_Grid.SelectedCells;
            ToolStripMenuItem Selected_Menu_Item = (ToolStripMenuItem)sender;
            ushort Param_ID = 0;
            string Param_Name = "";
            int Row_Index = -1;

            if (Selected_Cells != null && Selected_Cells.Count > 0)
            {
                try
                {
                    Row_Index = Selected_Cells[0].RowIndex;
                    // The ID cell holds hex text, as written at startup with ToString("X"); a
                    // parse failure leaves Param_ID at 0 and the name unquoted.
                    Param_ID = Convert.ToUInt16((string)Parameters_Grid.Rows[Row_Index].Cells[APP_CONST.PARAM_ID_COL].Value, 16);

                    Param_Name = (string)Parameters_Grid.Rows[Row_Index].Cells[APP_CONST.PARAM_NAME_COL].Value;

                    if (Param_Name.Trim() != "")
                    {
                        Param_Name = "\"" + Param_Name;
                        Param_Name += "\"";
                    }
                }
                catch (Exception)
                { }
            }

            if (Selected_Menu_Item.Name == "Send_Param_To_Device")
            {
                // Builds a one-element list from the row, so only this parameter is sent, using
                // the same builder as the send-all button.
                CAN_Engine_Parameter_Object Param_Object = Global_Functions.Get_Parameter_From_Row(Parameters_Grid.Rows[Row_Index]);

                if (Param_Object != null)
                {
                    List<CAN_Engine_Parameter_Object> Param_List = new List<CAN_Engine_Parameter_Object>();
                    Param_List.Add(Param_Object);

                    // The reset comes after the row is parsed and validated, so a rejected row
                    // leaves any earlier sequence state untouched.
                    Reset_Communication_Variabels();

                    Commands_List = Message_Builder_Manager.Prepare_Send_Can_Engine_Parameters_Commands(Param_List, IS_SEND_DATA_BINARY(), GET_ENET_MESSAGE_MAX_SIZE(), false, 0, IS_ZALTAZO());

                    if (Commands_List != null && Commands_List.Count > 0)
                    {
                        Send_Update_Parameters_Command = true;
                        Set_Button_States(true);
                    }
                    else
                    {
                        MessageBox.Show("Can't Send An Invalid Parameter.", "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("Can't Send An Invalid Parameter.", "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (Selected_Menu_Item.Name == "Load_Param_From_Device")
            {
                Reset_Communication_Variabels();

                // Asks the device for just this parameter ID, as one queued command; no check on
                // the list follows, because exactly one command was added.
                Commands_List.Add(Message_Builder_Manager.Prepare_Load_Can_Engine_Specific_Parameter_Command(IS_SEND_DATA_BINARY(), Param_ID, 0, IS_FD_DEVICE()));

                Send_Load_Parameters_Command = true;
                Set_Button_States(true);
            }
            else if (Selected_Menu_Item.Name == "Send_All_Params_To_Device")
            {
                Send_CAN_Engine_Parameters_Button_Click(null, null);
            }
            else if (Selected_Menu_Item.Name == "Load_All_Params_From_Device")
            {
                Load_CAN_Engine_Parameter_Button_Click(null, null);
            }
            else if (Selected_Menu_Item.Name == "Reset_Parameter_Details")
            {
                // Same as the reset button's path, but it uses the right-clicked row rather than
                // the grid's current cell.
                if (MessageBox.Show("Are You Sure You Want To Reset " + Param_Name + "'s Details To Default?", "AIS220 Device Monitor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    Set_Parameter_Grid_Row_To_Default_Values(Row_Index);

                    Set_Have_Change_In_Settings();
                    Update_Params_List();
                }
            }
            else if (Selected_Menu_Item.Name == "Reset_All_Parameters_Details")
            {
                Reset_All_Parameters_Button_Click(null, null);
            }
        }

        /// <summary>
        /// Handling this event replaces the grid's default data-error dialog with this message; the
        /// event arguments are not changed.
        /// </summary>
        private void On_CAN_Engine_Parameters_Grid_Error(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show("Parameter Row Has An Invalid Value.", "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion Events Handlers

        /// <summary>
        /// Copies the parameters into the grid rows whose hex ID matches each object's
        /// Parameter_ID. Parameters with no matching row are skipped. Each of the four checkbox
        /// columns gets 1 or 0 from one bit of Parameter_Flags: 128, 64, 32 and 16. Example: flags
        /// 0xA0 set the first and third checkbox columns, since 128 + 32 = 160. Params_List is
        /// rebuilt afterwards, so the new rows are validated and counted.
        /// </summary>
        private void Add_CAN_Engine_Parameters_To_Grid(List<CAN_Engine_Parameter_Object> Params_To_Add_List)
        {
            int Row_Index;

            if (Params_To_Add_List != null && Params_To_Add_List.Count > 0)
            {
                for (int Params_Counter = 0; Params_Counter < Params_To_Add_List.Count; Params_Counter++)
                {
                    Row_Index = Get_Parameter_Row_Index(Params_To_Add_List[Params_Counter].Parameter_ID);

                    if (Row_Index != -1)
                    {
                        // The row is themed as valid before its values change; Update_Params_List
                        // below re-themes any row that turns out invalid.
                        Theme_Manager.Apply_To_Grid_Row(Parameters_Grid.Rows[Row_Index], false, false);
                        Parameters_Grid[APP_CONST.HEADER_ID_COL, Row_Index].Value = Params_To_Add_List[Params_Counter].Header_ID.ToString("X");
                        Parameters_Grid[APP_CONST.PARAMETER_VALID_START_RANGE_COL, Row_Index].Value = Params_To_Add_List[Params_Counter].Parameter_Valid_Start_Range.ToString();
                        Parameters_Grid[APP_CONST.PARAMETER_VALID_END_RANGE_COL, Row_Index].Value = Params_To_Add_List[Params_Counter].Parameter_Valid_End_Range.ToString();
                        Parameters_Grid[APP_CONST.START_BIT_COL, Row_Index].Value = Params_To_Add_List[Params_Counter].Start_Bit.ToString();
                        Parameters_Grid[APP_CONST.BIT_COUNT_COL, Row_Index].Value = Params_To_Add_List[Params_Counter].Bit_Count.ToString();
                        Parameters_Grid[APP_CONST.MULTIPLY_COL, Row_Index].Value = Params_To_Add_List[Params_Counter].Multiplying.ToString();
                        Parameters_Grid[APP_CONST.DIVIDE_COL, Row_Index].Value = Params_To_Add_List[Params_Counter].Divide.ToString();
                        // The scaling cell is computed from the received fraction rather than
                        // taken from the device, so it always matches the multiply and divide
                        // cells.
                        Parameters_Grid[APP_CONST.SCALING_FACTOR_COL, Row_Index].Value = Global_Functions.Get_Parameter_Scaling_Factor(Params_To_Add_List[Params_Counter].Multiplying, Params_To_Add_List[Params_Counter].Divide);
                        Parameters_Grid[APP_CONST.OFFSET_COL, Row_Index].Value = Params_To_Add_List[Params_Counter].Offset.ToString();
                        Parameters_Grid[APP_CONST.FILTER_MASK_COL, Row_Index].Value = Params_To_Add_List[Params_Counter].Filter_Mask.ToString("X");
                        Parameters_Grid[APP_CONST.FILTER_VALUE_COL, Row_Index].Value = Params_To_Add_List[Params_Counter].Filter_Value.ToString("X");
                        Parameters_Grid[APP_CONST.FMS_COL, Row_Index].Value = ((Params_To_Add_List[Params_Counter].Parameter_Flags & 128) != 0) ? 1 : 0;
                        Parameters_Grid[APP_CONST.LITTLE_END_COL, Row_Index].Value = ((Params_To_Add_List[Params_Counter].Parameter_Flags & 64) != 0) ? 1 : 0;
                        Parameters_Grid[APP_CONST.IS_SIGNED_COL, Row_Index].Value = ((Params_To_Add_List[Params_Counter].Parameter_Flags & 32) != 0) ? 1 : 0;
                        Parameters_Grid[APP_CONST.IS_RESET_ON_IGNITION_CHANGES_COL, Row_Index].Value = ((Params_To_Add_List[Params_Counter].Parameter_Flags & 16) != 0) ? 1 : 0;
                        Parameters_Grid[APP_CONST.TRIGGER_ACTIVE_VALUE_COL, Row_Index].Value = Params_To_Add_List[Params_Counter].Trigger_Active_Value.ToString();
                    }
                }

                // An empty list or null leaves the whole method a no-op, including this enable
                // step.
                Parameters_Grid.Enabled = (Parameters_Grid.RowCount > 0);

                Update_Params_List();
            }
        }

        /// <summary>
        /// Returns the index of the first row whose ID cell, read as hex, equals Param_ID, or -1.
        /// Rows whose ID cell is empty or not hex are skipped by the empty catch, not treated as a
        /// match.
        /// </summary>
        private int Get_Parameter_Row_Index(ushort Param_ID)
        {
            foreach (DataGridViewRow row in Parameters_Grid.Rows)
            {
                try
                {
                    if (Convert.ToUInt16((string)row.Cells[APP_CONST.PARAM_ID_COL].Value, 16) == Param_ID)
                    {
                        return row.Index;
                    }
                }
                catch
                { }
            }

            return -1;
        }

        /// <summary>
        /// Looks up Params_List, not the grid, with an exact case-sensitive name match. It returns
        /// 0 when nothing matches, a value no startup row uses, because those IDs start at 1.
        /// </summary>
        private ushort Get_Parameter_ID_From_Parameter_Name(string Param_Name)
        {
            for (int Params_Counter = 0; Params_Counter < Params_List.Count; Params_Counter++)
            {
                if (Params_List[Params_Counter].Parameter_Name == Param_Name)
                {
                    return Params_List[Params_Counter].Parameter_ID;
                }
            }

            return 0;
        }

        /// <summary>
        /// Rebuilds Params_List from every grid row, in row order, so list position i always
        /// matches row i. A row that does not parse or is not valid becomes a placeholder with ID
        /// row.Index + 1, the same ID the startup build gives that row. The row is themed with the
        /// invalid flag. For valid rows, the scaling cell is rewritten from Multiplying and Divide,
        /// and they are counted into the label.
        /// </summary>
        private void Update_Params_List()
        {
            CAN_Engine_Parameter_Object Param;
            int Total_Valid_Params = 0;

            // The list is cleared and filled again rather than updated in place, so entries from
            // deleted or changed rows cannot remain.
            Params_List.Clear();

            foreach (DataGridViewRow row in Parameters_Grid.Rows)
            {
                Param = Global_Functions.Get_Parameter_From_Row(row);

                if (Param == null || (Param != null && !Param.Is_Valid))
                {
                    Theme_Manager.Apply_To_Grid_Row(row, true, false);
                    CAN_Engine_Parameter_Object New_Param = new CAN_Engine_Parameter_Object();
                    New_Param.Parameter_ID = (ushort)(row.Index + 1);
                    Params_List.Add(New_Param);
                }
                else
                {
                    Theme_Manager.Apply_To_Grid_Row(row, false, false);
                    // Rewriting the scaling cell here overrides a typed factor with the exact
                    // ratio of the chosen fraction, such as 0.333… for 1/3.
                    Parameters_Grid[APP_CONST.SCALING_FACTOR_COL, row.Index].Value = Global_Functions.Get_Parameter_Scaling_Factor(Param.Multiplying, Param.Divide);
                    Params_List.Add(Param);
                    Total_Valid_Params++;
                }
            }

            // Every rebuild marks the settings as changed, even when it was caused by loading or
            // building the grid rather than by the user.
            Set_Have_Change_In_Settings();

            Total_Valid_Params_Label.Text = Total_Valid_Params.ToString();

            Parameters_Grid.Refresh();
        }

        /// <summary>
        /// Commits a pending edit as soon as the cell turns dirty, rather than when the user leaves
        /// it. This matters most for checkbox cells, whose new state would otherwise not reach the
        /// cell value at once.
        /// </summary>
        private void On_CAN_Engine_Parameter_Current_Cell_Dirty_State_Changed(object sender, EventArgs e)
        {
            if (Parameters_Grid.IsCurrentCellDirty)
            {
                Parameters_Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Resets every row's details, keeping the name and ID, then rebuilds Params_List once
        /// after the loop instead of once per row.
        /// </summary>
        private void Reset_All_Parameters_To_Defaults()
        {
            for (int Row_Index = 0; Row_Index < Parameters_Grid.Rows.Count; Row_Index++)
            {
                Set_Parameter_Grid_Row_To_Default_Values(Row_Index);
            }

            Set_Have_Change_In_Settings();

            Update_Params_List();
        }

        /// <summary>
        /// Writes a fresh CAN_Engine_Parameter_Object's values into one row. Only the name and ID
        /// cells keep their contents. Exceptions are swallowed, so a failure part way through
        /// leaves the columns already written in their reset state.
        /// </summary>
        private void Set_Parameter_Grid_Row_To_Default_Values(int Row_Index)
        {
            try
            {
                // Indexes at or past the row count are ignored quietly, so callers can pass a row
                // index that no longer exists.
                if (Row_Index < Parameters_Grid.RowCount)
                {
                    CAN_Engine_Parameter_Object Param = new CAN_Engine_Parameter_Object();

                    Parameters_Grid[APP_CONST.HEADER_ID_COL, Row_Index].Value = Param.Header_ID.ToString("X");
                    Parameters_Grid[APP_CONST.PARAMETER_VALID_START_RANGE_COL, Row_Index].Value = Param.Parameter_Valid_Start_Range.ToString();
                    Parameters_Grid[APP_CONST.PARAMETER_VALID_END_RANGE_COL, Row_Index].Value = Param.Parameter_Valid_End_Range.ToString();
                    Parameters_Grid[APP_CONST.START_BIT_COL, Row_Index].Value = Param.Start_Bit.ToString();
                    Parameters_Grid[APP_CONST.BIT_COUNT_COL, Row_Index].Value = Param.Bit_Count.ToString();
                    Parameters_Grid[APP_CONST.MULTIPLY_COL, Row_Index].Value = Param.Multiplying.ToString();
                    Parameters_Grid[APP_CONST.DIVIDE_COL, Row_Index].Value = Param.Divide.ToString();
                    Parameters_Grid[APP_CONST.SCALING_FACTOR_COL, Row_Index].Value = Global_Functions.Get_Parameter_Scaling_Factor(Param.Multiplying, Param.Divide);
                    Parameters_Grid[APP_CONST.OFFSET_COL, Row_Index].Value = Param.Offset.ToString();
                    Parameters_Grid[APP_CONST.FILTER_MASK_COL, Row_Index].Value = Param.Filter_Mask.ToString("X");
                    Parameters_Grid[APP_CONST.FILTER_VALUE_COL, Row_Index].Value = Param.Filter_Value.ToString("X");
                    Parameters_Grid[APP_CONST.TRIGGER_ACTIVE_VALUE_COL, Row_Index].Value = Param.Trigger_Active_Value.ToString();
                    Parameters_Grid[APP_CONST.FMS_COL, Row_Index].Value = ((Param.Parameter_Flags & 128) != 0) ? 1 : 0;
                    Parameters_Grid[APP_CONST.LITTLE_END_COL, Row_Index].Value = ((Param.Parameter_Flags & 64) != 0) ? 1 : 0;
                    Parameters_Grid[APP_CONST.IS_SIGNED_COL, Row_Index].Value = ((Param.Parameter_Flags & 32) != 0) ? 1 : 0;
                    Parameters_Grid[APP_CONST.IS_RESET_ON_IGNITION_CHANGES_COL, Row_Index].Value = ((Param.Parameter_Flags & 16) != 0) ? 1 : 0;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Rebuilds the grid from the EDR parameter list, adding one row per entry. Each row gets
        /// ID Params_Counter + 1, written as hex, the entry's Label as its name, and default values
        /// elsewhere. Name and ID cells are made read-only, because Get_Parameter_Row_Index and
        /// Update_Params_List depend on the IDs staying fixed. Example: the third entry gets ID 3
        /// and the twelfth gets "C".
        /// </summary>
        private void Build_CAN_Engine_Parameters_Grid_After_StartUp()
        {
            int Row_Index;

            // Clearing first keeps the rows in the same order as the EDR list, which the ID
            // numbering depends on.
            Parameters_Grid.Rows.Clear();

            List<EDR_Parameter_Object> Parameter_List = EDR_Parameters_Helper.Get_EDR_Parameters_List();

            for (int Params_Counter = 0; Params_Counter < Parameter_List.Count; Params_Counter++)
            {
                Row_Index = Parameters_Grid.Rows.Add();
                CAN_Engine_Parameter_Object Param = new CAN_Engine_Parameter_Object();
                Param.Parameter_ID = (ushort)(Params_Counter + 1);
                Param.Parameter_Name = Parameter_List[Params_Counter].Label;

                Parameters_Grid[APP_CONST.PARAM_NAME_COL, Row_Index].Value = Param.Parameter_Name;
                Parameters_Grid[APP_CONST.PARAM_ID_COL, Row_Index].Value = Param.Parameter_ID.ToString("X");
                Parameters_Grid[APP_CONST.HEADER_ID_COL, Row_Index].Value = Param.Header_ID.ToString("X");
                Parameters_Grid[APP_CONST.PARAMETER_VALID_START_RANGE_COL, Row_Index].Value = Param.Parameter_Valid_Start_Range.ToString();
                Parameters_Grid[APP_CONST.PARAMETER_VALID_END_RANGE_COL, Row_Index].Value = Param.Parameter_Valid_End_Range.ToString();
                Parameters_Grid[APP_CONST.START_BIT_COL, Row_Index].Value = Param.Start_Bit.ToString();
                Parameters_Grid[APP_CONST.BIT_COUNT_COL, Row_Index].Value = Param.Bit_Count.ToString();
                Parameters_Grid[APP_CONST.MULTIPLY_COL, Row_Index].Value = Param.Multiplying.ToString();
                Parameters_Grid[APP_CONST.DIVIDE_COL, Row_Index].Value = Param.Divide.ToString();
                Parameters_Grid[APP_CONST.SCALING_FACTOR_COL, Row_Index].Value = Global_Functions.Get_Parameter_Scaling_Factor(Param.Multiplying, Param.Divide);
                Parameters_Grid[APP_CONST.OFFSET_COL, Row_Index].Value = Param.Offset.ToString();
                Parameters_Grid[APP_CONST.FILTER_MASK_COL, Row_Index].Value = Param.Filter_Mask.ToString("X");
                Parameters_Grid[APP_CONST.FILTER_VALUE_COL, Row_Index].Value = Param.Filter_Value.ToString("X");
                Parameters_Grid[APP_CONST.FMS_COL, Row_Index].Value = ((Param.Parameter_Flags & 128) != 0) ? 1 : 0;
                Parameters_Grid[APP_CONST.LITTLE_END_COL, Row_Index].Value = ((Param.Parameter_Flags & 64) != 0) ? 1 : 0;
                Parameters_Grid[APP_CONST.IS_SIGNED_COL, Row_Index].Value = ((Param.Parameter_Flags & 32) != 0) ? 1 : 0;
                Parameters_Grid[APP_CONST.IS_RESET_ON_IGNITION_CHANGES_COL, Row_Index].Value = ((Param.Parameter_Flags & 16) != 0) ? 1 : 0;
                Parameters_Grid[APP_CONST.TRIGGER_ACTIVE_VALUE_COL, Row_Index].Value = Param.Trigger_Active_Value.ToString();

                Parameters_Grid[APP_CONST.PARAM_NAME_COL, Row_Index].ReadOnly = true;
                Parameters_Grid[APP_CONST.PARAM_ID_COL, Row_Index].ReadOnly = true;

                Theme_Manager.Apply_To_Grid_Row(Parameters_Grid.Rows[Row_Index], false, false);
            }

            // An empty EDR list leaves the grid disabled rather than showing an empty editable
            // grid.
            Parameters_Grid.Enabled = (Parameters_Grid.RowCount > 0);

            Update_Params_List();
        }

        /// <summary>
        /// Fills every row with sample values: header ID row + 1 in hex, start bit 0, 8 bits,
        /// factor 1/1 and offset 0. The reset-on-ignition and trigger active value columns are set
        /// to "1". Filters, ranges and the other flag columns are left as they were.
        /// </summary>
        private void Fill_Params_For_Debug(object sender, EventArgs e)
        {
            for (int Row_Index = 0; Row_Index < Parameters_Grid.Rows.Count; Row_Index++)
            {
                Parameters_Grid[APP_CONST.HEADER_ID_COL, Row_Index].Value = ((uint)(Row_Index + 1)).ToString("X");
                Parameters_Grid[APP_CONST.START_BIT_COL, Row_Index].Value = "0";
                Parameters_Grid[APP_CONST.BIT_COUNT_COL, Row_Index].Value = "8";
                Parameters_Grid[APP_CONST.MULTIPLY_COL, Row_Index].Value = "1";
                Parameters_Grid[APP_CONST.DIVIDE_COL, Row_Index].Value = "1";
                Parameters_Grid[APP_CONST.TRIGGER_ACTIVE_VALUE_COL, Row_Index].Value = "1";
                Parameters_Grid[APP_CONST.IS_RESET_ON_IGNITION_CHANGES_COL, Row_Index].Value = "1";
                Parameters_Grid[APP_CONST.OFFSET_COL, Row_Index].Value = "0";
            }

            Update_Params_List();
        }

        /// <summary>
        /// Picks one of four layout handlers from IS_ZALTAZO() and IS_FD_DEVICE(), then always
        /// passes the IS_ZALTAZO() result to the global settings grid, whichever handler ran.
        /// </summary>
        private void Set_GUI_According_To_User_Selection()
        {
            if (IS_ZALTAZO())
            {
                if (IS_FD_DEVICE())
                {
                    Set_GUI_On_Zaltazo_FD_App();
                }
                else
                {
                    Set_GUI_On_Zaltazo_IData_App();
                }
            }
            else
            {
                if (IS_FD_DEVICE())
                {
                    Set_GUI_On_Generic_FD_App();
                }
                else
                {
                    Set_GUI_On_Generic_IData_App();
                }
            }

            Device_Global_Settings_Grid.Set_Zaltazo_Device(IS_ZALTAZO());
        }

        /// <summary>
        /// The FD layout of this flavour shows both valid-range columns, the same as the generic FD
        /// and non-FD layouts.
        /// </summary>
        private void Set_GUI_On_Zaltazo_FD_App()
        {
            Parameters_Grid.Columns[APP_CONST.PARAMETER_VALID_START_RANGE_COL].Visible = true;
            Parameters_Grid.Columns[APP_CONST.PARAMETER_VALID_END_RANGE_COL].Visible = true;
        }

        private void Set_GUI_On_Generic_FD_App()
        {
            Parameters_Grid.Columns[APP_CONST.PARAMETER_VALID_START_RANGE_COL].Visible = true;
            Parameters_Grid.Columns[APP_CONST.PARAMETER_VALID_END_RANGE_COL].Visible = true;
        }

        /// <summary>
        /// Only the non-FD device of the Zaltazo flavour hides the valid range columns (3 and 4).
        /// Every other combination shows them.
        /// </summary>
        private void Set_GUI_On_Zaltazo_IData_App()
        {
            Parameters_Grid.Columns[APP_CONST.PARAMETER_VALID_START_RANGE_COL].Visible = false;
            Parameters_Grid.Columns[APP_CONST.PARAMETER_VALID_END_RANGE_COL].Visible = false;
        }

        private void Set_GUI_On_Generic_IData_App()
        {
            Parameters_Grid.Columns[APP_CONST.PARAMETER_VALID_START_RANGE_COL].Visible = true;
            Parameters_Grid.Columns[APP_CONST.PARAMETER_VALID_END_RANGE_COL].Visible = true;
        }

        /// <summary>
        /// Opens the serial port if needed, starts the communication timer and queues one version
        /// request as the first exchange with the device. Any exception, such as a port that cannot
        /// be opened, runs the disconnect steps and shows the exception's message.
        /// </summary>
        private void On_Connect_Button_Click(object sender, EventArgs e)
        {
            try
            {
                // Open is skipped for a port that is already open, because opening it again would
                // throw.
                if (PortConection.IsOpen == false)
                {
                    PortConection.Open();
                }

                Communication_Timer.Start();

                Reset_Communication_Variabels();

                Commands_List.Add(Message_Builder_Manager.Prepare_Load_Version_Command(IS_SEND_DATA_BINARY(), 0, IS_FD_DEVICE()));

                if (Commands_List != null && Commands_List.Count > 0)
                {
                    // The version load flag marks this exchange, so its reply can be told apart
                    // from parameter replies.
                    Send_Load_Version_Command = true;
                    Set_Button_States(true);
                }
                else
                {
                    MessageBox.Show("There Was An Error - Command Not Sent.", "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception Ex)
            {
                Do_Disconnect_Operations();
                MessageBox.Show(Ex.Message, "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs the same teardown as a failed connect or a sequence that gets no answer.
        /// </summary>
        private void On_Disconnect_Button_Click(object sender, EventArgs e)
        {
            Do_Disconnect_Operations();
        }

        /// <summary>
        /// Drives all device traffic from the timer. During a version upgrade, only received
        /// messages go to the upgrade handler and no queued commands are sent. Otherwise each tick
        /// sends or resends the current command first, then checks for a reply.
        /// </summary>
        private void On_Communication_Timer_Tick(object sender, EventArgs e)
        {
            Process_Leds();

            if (Send_Version_Upgrade_Command == false)
            {
                Process_Sending_Messages_To_Device();
                Process_Reading_Messages_To_Device();
            }
            else
            {
                if (Enet3_Manager.Process_Enet_Manager(PortConection) == true)
                {
                    Process_Recieved_Version_Upgrade_Message();
                }
            }
        }

        /// <summary>
        /// Counts each LED timer down by one per tick. An LED stays lit while its timer is above
        /// zero after the decrement, and turns gray on the tick that reaches zero. Example: a timer
        /// of 3 keeps the RX LED green for two ticks and turns it gray on the third. A timer
        /// already at zero is left alone, so a gray LED is not repainted.
        /// </summary>
        private void Process_Leds()
        {
            if (Enet3_Manager.LED_RX_ON_TIMER > 0)
            {
                Enet3_Manager.LED_RX_ON_TIMER--;

                if (Enet3_Manager.LED_RX_ON_TIMER > 0)
                {
                    Led_RX.BackColor = Color.LimeGreen;
                }
                else
                {
                    Led_RX.BackColor = Color.Gray;
                }
            }

            if (Enet3_Manager.LED_TX_ON_TIMER > 0)
            {
                Enet3_Manager.LED_TX_ON_TIMER--;

                if (Enet3_Manager.LED_TX_ON_TIMER > 0)
                {
                    Led_TX.BackColor = Color.Red;
                }
                else
                {
                    Led_TX.BackColor = Color.Gray;
                }
            }
        }

        /// <summary>
        /// Sends the command at Commands_List_Position when Is_Can_Start_Send_Message allows it,
        /// counting each attempt. After APP_CONST.MAX_RETRIES_TO_SEND_MESSAGE attempts, it asks
        /// Check_If_Need_To_Change_BaudRate for another chance. If that returns false, the sequence
        /// is cleared, the user is told and the connection is closed.
        /// </summary>
        private void Process_Sending_Messages_To_Device()
        {
            if (Commands_List != null && Commands_List.Count > 0)
            {
                if (Is_Can_Start_Send_Message() == true)
                {
                    if (Send_Command_Total_Retries < APP_CONST.MAX_RETRIES_TO_SEND_MESSAGE)
                    {
                        Enet3_Manager.Send_Enet3_Command(PortConection, Commands_List[Commands_List_Position], IS_ZALTAZO());
                        Send_Command_Total_Retries++;
                    }
                    else
                    {
                        // A true result restarts the retry count and clears the last-send time, so
                        // the same command is sent again from scratch at the changed rate.
                        if (Check_If_Need_To_Change_BaudRate() == true)
                        {
                            Last_Time_Send_Message_To_Device = null;
                            Send_Command_Total_Retries = 0;
                        }
                        else
                        {
                            Reset_Communication_Variabels();
                            MessageBox.Show("No Response From The Unit - Please Try To Reconnect.", "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            On_Disconnect_Button_Click(null, null);
                            // The rate is set back to 9600 after the disconnect, so the next
                            // connect starts again at that rate.
                            PortConection.BaudRate = 9600;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes one complete incoming message per tick when Process_Enet_Manager reports one, and
        /// decides the sequence's next step from Process_Recieved_Message's result. On success it
        /// moves to the next command and shows progress. After the last command it unlocks the
        /// buttons and shows any text result.
        /// </summary>
        private void Process_Reading_Messages_To_Device()
        {
            if (Enet3_Manager.Process_Enet_Manager(PortConection) == true)
            {
                Total_Messages_Recieved_Counter++;

                Update_Status_Label();

                Process_Message_Result Result = Process_Recieved_Message(Enet3_Manager.Incoming_Data_Buffer);

                // Both finished results mean the current command succeeded, and the SEND_ACK one
                // also needs an acknowledgement. Both failed results end the whole sequence with
                // an error, and the SEND_ACK one is acknowledged first. Any other result leaves
                // the command to be retried.
                if (Result.Message_Result == APP_CONST.TRANSACTION_SUCCSSESFULY_FINISHED || Result.Message_Result == APP_CONST.TRANSACTION_SUCCSSESFULY_FINISHED_SEND_ACK)
                {
                    // This is set on every successful reply, so it is already true before the
                    // sequence ends.
                    Is_Can_Change_BaudRate = true;

                    if (Result.Message_Result == APP_CONST.TRANSACTION_SUCCSSESFULY_FINISHED_SEND_ACK)
                    {
                        Enet3_Manager.Send_Ack_Or_Nck(PortConection, true);
                    }

                    // Example: with four commands, the first success moves the position to 1 and
                    // shows 25 %. The fourth makes the position reach 4, which ends the sequence.
                    if (++Commands_List_Position >= Commands_List.Count)
                    {
                        Reset_Communication_Variabels();

                        Set_Button_States(false);

                        if (Result.Text_Result != "")
                        {
                            MessageBox.Show(Result.Text_Result, "AIS220 Device Monitor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        // Integer division rounds down, so with three commands the first success
                        // shows 33 %; 100 % is never shown, because the last success takes the
                        // branch above.
                        int Progress = (Commands_List_Position * 100) / Commands_List.Count;

                        Status_Label.Text = Progress.ToString() + " % ";
                        Progress_Status_Bar.Value = Progress;

                        // Clearing the last-send time and the retry count lets the next command be
                        // sent at once, with a fresh retry budget.
                        Last_Time_Send_Message_To_Device = null;
                        Send_Command_Total_Retries = 0;
                    }
                }
                else if (Result.Message_Result == APP_CONST.TRANSACTION_FAILED_STOP_DO_RETRIES || Result.Message_Result == APP_CONST.TRANSACTION_FAILED_STOP_DO_RETRIES_AND_SEND_ACK)
                {
                    if (Result.Message_Result == APP_CONST.TRANSACTION_FAILED_STOP_DO_RETRIES_AND_SEND_ACK)
                    {
                        Enet3_Manager.Send_Ack_Or_Nck(PortConection, true);
                    }

                    Reset_Communication_Variabels();

                    Set_Button_States(false);

                    // Failure text is always shown, even when empty, unlike the success path,
                    // which skips an empty text.
                    MessageBox.Show(Result.Text_Result, "AIS220 Device Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
