/*
 * Supplies the fixed list of EDR parameters and classifies row positions against
 * EDR_Parameter_Positions_Enum. Get_EDR_Parameters_List builds a new list on every call, pairing
 * each index from 0 to 13 with a display name, and Count equals its 14 entries.
 */
using System.Collections.Generic;

namespace AIS220_Device_Monitor
{
    public static class EDR_Parameters_Helper
    {
        public const int Count = 14;

        /// <summary>
        /// Count is not derived from this list, so adding an entry leaves Count at 14 unless Count
        /// is edited as well.
        /// </summary>
        public static List<EDR_Parameter_Object> Get_EDR_Parameters_List()
        {
            return new List<EDR_Parameter_Object>
            {
                new EDR_Parameter_Object(0,     "Vehicle Speed"),
                new EDR_Parameter_Object(1,     "Parking Brake Status"),
                new EDR_Parameter_Object(2,     "Master Control Switch"),
                new EDR_Parameter_Object(3,     "ABS Status (Trigger)"),
                new EDR_Parameter_Object(4,     "AEB Status (Trigger)"),
                new EDR_Parameter_Object(5,     "Stability Control Status (Trigger)"),
                new EDR_Parameter_Object(6,     "SRS / Airbag Deployment (Trigger)"),
                new EDR_Parameter_Object(7,     "Longitudinal Acceleration"),
                new EDR_Parameter_Object(8,     "Lateral Acceleration"),
                new EDR_Parameter_Object(9,     "Steering Wheel Angle"),
                new EDR_Parameter_Object(10,    "Accelerator Pedal Position"),
                new EDR_Parameter_Object(11,    "Brake Service Status"),
                new EDR_Parameter_Object(12,    "Yaw Rate"),
                new EDR_Parameter_Object(13,    "Roll Angle"),
            };
        }

        public static bool Is_Trigger_Position(int RowPosition)
        {
            return (RowPosition == (int)EDR_Parameter_Positions_Enum.ABS_Status ||
                    RowPosition == (int)EDR_Parameter_Positions_Enum.AEB_Status ||
                    RowPosition == (int)EDR_Parameter_Positions_Enum.Stability_Status ||
                    RowPosition == (int)EDR_Parameter_Positions_Enum.SRS_Deployment);
        }

        /// <summary>
        /// Includes every trigger position plus the parking brake and master control switch
        /// positions, so any position for which Is_Trigger_Position is true also returns true here.
        /// </summary>
        public static bool Is_Active_Value_Position(int RowPosition)
        {
            return (Is_Trigger_Position(RowPosition) ||
                    RowPosition == (int)EDR_Parameter_Positions_Enum.Parking_Brake_Status ||
                    RowPosition == (int)EDR_Parameter_Positions_Enum.Master_Control_Switch);
        }
    }
}
