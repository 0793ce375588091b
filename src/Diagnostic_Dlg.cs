/*
 * Displays a borderless dialog that decodes four device status bytes into icons and text. The
 * constructor must call InitializeComponent before Set_Pictures, because the picture boxes and
 * labels it sets exist only after that call. Set_Pictures reads bit flags for the communication
 * types, a code for the OBD protocol, an error count and an ignition code. The OK button closes
 * the form.
 */
using System;
using System.Windows.Forms;
using System.Resources;

namespace AIS220_Device_Monitor
{
    public partial class Diagnostic_Dlg : Form
    {
        public Diagnostic_Dlg(byte LastCommStatus, byte LastOBDCommStatus, byte LastErrors, byte Ignition_State)
        {
            InitializeComponent();

            // The values are applied once at construction, so a new dialog is needed to show newer
            // status.
            Set_Pictures(LastCommStatus, LastOBDCommStatus, LastErrors, Ignition_State);

        }

        private void Ok_Button_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void On_Click(object sender, EventArgs e)
        {

        }
        private void Set_Pictures(byte LastCommStatus,byte LastOBDCommStatus,byte LastErrors, byte Ignition_State)
        {
            // Everything is hidden and cleared first, so only the bits set in this call show.
            Cnbus_Communication_Pic.Visible = false;
            J1708_Communication_Pic.Visible = false;
            OBD_Communication_Pic.Visible = false;
            Errors_Pic.Visible = false;

            OBD_Comm_Type_Label.Text = "";

            // Bit 0 controls the CAN bus icon, bit 1 the J1708 icon and bit 2 the OBD icon. For
            // example, 0x05 shows the CAN bus and OBD icons and leaves J1708 hidden.
            if ((LastCommStatus & 0x01) > 0)
            {
                Cnbus_Communication_Pic.Visible = true;
            }

            if ((LastCommStatus & 0x02) > 0)
            {
                J1708_Communication_Pic.Visible = true;
            }

            if((LastCommStatus & 0x04) > 0)
            {
                OBD_Communication_Pic.Visible = true;

                // The protocol text is written only when the OBD bit is set. Codes outside 1..5
                // leave the label empty.
                if(LastOBDCommStatus == 0x01)
                {
                    OBD_Comm_Type_Label.Text = "OBD Canbus";
                }
                else if(LastOBDCommStatus == 0x02)
                {
                    OBD_Comm_Type_Label.Text = "OBD KLINE";
                }
                else if (LastOBDCommStatus == 0x03)
                {
                    OBD_Comm_Type_Label.Text = "OBD VPW";
                }
                else if (LastOBDCommStatus == 0x04)
                {
                    OBD_Comm_Type_Label.Text = "OBD PWM";
                }
                else if (LastOBDCommStatus == 0x05)
                {
                    OBD_Comm_Type_Label.Text = "OBD KWP2000";
                }
            }
            // Any nonzero error count shows the icon.
            if(LastErrors > 0)
            {
                Errors_Pic.Visible = true;
            }
            // Only 0 and 1 are known states. Every other value falls to the unknown text.
            switch (Ignition_State)
            {
                case 0:
                    Ignition_State_Result.Text = "Ignition Is Off";
                    break;
                case 1:
                    Ignition_State_Result.Text = "Ignition Is On";
                    break;
                default:
                    Ignition_State_Result.Text = "Ignition State Is Unknown (Waiting For Debounce Time...)";
                    break;
            }
        }
    }
}
