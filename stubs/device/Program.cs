// Device stand-in: plays the AIS220 device on the far end of a serial line, so that the program can
// be run without the hardware. It is not the device's firmware; it keeps in memory what it is sent
// and answers in the device's framing and message layout.
//
// It starts socat to make a pseudo-terminal pair: the program's end is linked as --port (by
// default /dev/ttyUSB0, which SerialPort.GetPortNames lists), the other end is read here.
//
//   mono Device_Stand_In.exe [--port /dev/ttyUSB0] [--version 1.05] [--hardware 2.01]
//                            [--status 5,5,0,1] [--logger events.edrlog] [--image received.bin]
//
// Lines typed on its standard input:
//   status 5,5,0,1           the four diagnostic status bytes (communication bits, OBD type,
//                            errors, ignition)
//   report 202 1=88 2=-3     sends a parameter report of that type (200 to 203)
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace Device_Stand_In
{
    public static class Program
    {
        private const int VERSION_RESPONSE = 160, PARAMETERS_RESPONSE = 161, GLOBALS_RESPONSE = 162,
                          DIAGNOSTIC_RESPONSE = 163, LOGGER_RESPONSE = 164;
        private const int RECORD_SIZE = 38;

        private static readonly object Write_Lock = new object();
        private static FileStream Line_In, Line_Out;
        private static byte[] Version = { 1, 0, 1, 0 };
        private static byte[] Status = { 1, 0, 0, 1 };
        private static byte[] Globals = Default_Globals();
        private static readonly SortedDictionary<ushort, byte[]> Parameters = new SortedDictionary<ushort, byte[]>();
        private static byte[] Logger = { 0 };
        private static string Image_File = "received_image.bin";

        private static bool Upgrading;
        private static int Requested_Block, Total_Blocks;
        private static readonly List<byte> Upgrade_Frame = new List<byte>();
        private static readonly List<byte> Image = new List<byte>();

        public static int Main(string[] Args)
        {
            string Port = "/dev/ttyUSB0";
            for (int I = 0; I + 1 < Args.Length; I += 2)
            {
                string Value = Args[I + 1];
                switch (Args[I])
                {
                    case "--port": Port = Value; break;
                    case "--version": Set_Version(Value, 0); break;
                    case "--hardware": Set_Version(Value, 2); break;
                    case "--status": Status = Parse_Bytes(Value); break;
                    case "--logger": Logger = File.ReadAllBytes(Value).Skip(8).ToArray(); break;
                    case "--image": Image_File = Value; break;
                    default: Console.Error.WriteLine("Unknown option " + Args[I]); return 2;
                }
            }

            string Device_End = Path.Combine(Path.GetTempPath(), "ais220-device-" + Process.GetCurrentProcess().Id);
            Process Socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Port + " pty,raw,echo=0,link=" + Device_End) { UseShellExecute = false });
            AppDomain.CurrentDomain.ProcessExit += (S, E) => { try { Socat.Kill(); } catch { } };
            for (int Wait = 0; Wait < 100 && !(File.Exists(Port) && File.Exists(Device_End)); Wait++)
                Thread.Sleep(50);

            // Both ends stay open here, so that the program closing and opening its end does not end
            // socat.
            FileStream Program_End = new FileStream(Port, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
            Line_In = new FileStream(Device_End, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            Line_Out = new FileStream(Device_End, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            Console.WriteLine("Device stand-in on " + Port + " (SV " + Version[0] + "." + Version[1].ToString("00") + ", HV " + Version[2] + "." + Version[3].ToString("00") + ")");

            new Thread(Read_Line) { IsBackground = true }.Start();
            string Command;
            while ((Command = Console.ReadLine()) != null)
            {
                try { Run_Console_Command(Command.Trim()); }
                catch (Exception Ex) { Console.WriteLine("Error: " + Ex.Message); }
            }
            Thread.Sleep(Timeout.Infinite);
            GC.KeepAlive(Program_End);
            return 0;
        }

        private static void Set_Version(string Value, int Index)
        {
            string[] Parts = Value.Split('.');
            Version[Index] = byte.Parse(Parts[0]);
            Version[Index + 1] = byte.Parse(Parts.Length > 1 ? Parts[1] : "0");
        }

        private static byte[] Parse_Bytes(string Value) =>
            Value.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(byte.Parse).ToArray();

        /// <summary>The defaults of the program's Device_Global_Settings_Object, in its 16-byte layout.</summary>
        private static byte[] Default_Globals() => new byte[] { 0, 0, 0, 0x0C, 0, 100, 0, 0, 0, 0, 0, 0, 0, 0, 9, 1 };

        private static void Run_Console_Command(string Command)
        {
            string[] Words = Command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (Words.Length == 0) return;
            if (Words[0] == "status")
            {
                Status = Parse_Bytes(string.Join(",", Words.Skip(1)));
                Console.WriteLine("Status " + string.Join(",", Status));
            }
            else if (Words[0] == "report" && Words.Length > 2)
            {
                int Type = int.Parse(Words[1]);
                List<byte> Data = new List<byte> { (byte)Type };
                foreach (string Record in Words.Skip(2))
                {
                    string[] Pair = Record.Split('=');
                    ushort Id = Convert.ToUInt16(Pair[0], 16);
                    int Value = int.Parse(Pair[1]);
                    // Types 200 and 201 carry unsigned values, 202 and 203 signed ones.
                    int Size = Type <= 201 ? (Value >= 0 && Value <= byte.MaxValue ? 1 : Value >= 0 && Value <= ushort.MaxValue ? 2 : 4)
                                           : (Value >= sbyte.MinValue && Value <= sbyte.MaxValue) ? 1 : (Value >= short.MinValue && Value <= short.MaxValue) ? 2 : 4;
                    Data.Add((byte)(Id >> 8));
                    Data.Add((byte)Id);
                    Data.Add((byte)Size);
                    for (int Shift = (Size - 1) * 8; Shift >= 0; Shift -= 8)
                        Data.Add((byte)(Value >> Shift));
                }
                Send(Type, true, 1, Data);
                Console.WriteLine("Report " + Type + " sent");
            }
            else
            {
                Console.WriteLine("Commands: status B0,B1,B2,B3 | report TYPE ID=VALUE ...");
            }
        }

        private static void Read_Line()
        {
            List<byte> Frame = null;
            bool Escape = false;
            byte[] Buffer = new byte[1];
            while (Line_In.Read(Buffer, 0, 1) == 1)
            {
                byte B = Buffer[0];
                if (Upgrading)
                    Upgrade_Byte(B);
                else if (B == 0x3C)
                {
                    Frame = new List<byte>();
                    Escape = false;
                }
                else if (Frame == null)
                    continue;
                else if (B == 0x3E)
                {
                    try { Handle_Frame(Frame); }
                    catch (Exception Ex) { Console.WriteLine("Error: " + Ex.Message); }
                    Frame = null;
                }
                else if (Escape)
                {
                    Frame.Add(B == 0x01 ? (byte)0x3C : B == 0x02 ? (byte)0x3E : (byte)0x10);
                    Escape = false;
                }
                else if (B == 0x10)
                    Escape = true;
                else
                    Frame.Add(B);
            }
        }

        /// <summary>
        /// A command frame holds 00 30 03 00, then "DeviceID,PacketType,IsBinary,IsLast,Number,"
        /// and the data, then the byte sum of all of it.
        /// </summary>
        private static void Handle_Frame(List<byte> Frame)
        {
            if (Frame.Count == 3 && (Frame.All(B => B == 0xFF) || Frame.All(B => B == 0x00)))
                return;  // the program's ACK or NCK
            if (Frame.Count < 6 || (byte)Frame.Take(Frame.Count - 1).Sum(B => B) != Frame[Frame.Count - 1])
            {
                Console.WriteLine("Frame with a bad checksum dropped");
                return;
            }
            List<byte> Payload = Frame.GetRange(4, Frame.Count - 5);
            string[] Fields = new string[5];
            int Position = 0;
            for (int Field = 0; Field < 5; Field++)
            {
                int Comma = Payload.IndexOf((byte)',', Position);
                if (Comma < 0) return;
                Fields[Field] = Encoding.ASCII.GetString(Payload.ToArray(), Position, Comma - Position);
                Position = Comma + 1;
            }
            List<byte> Data = Payload.GetRange(Position, Payload.Count - Position);
            int Packet = int.Parse(Fields[1]);
            Console.WriteLine("Received packet " + Packet + (Data.Count > 0 ? " command " + Data[0] : ""));

            switch (Packet)
            {
                case 100: Handle_Command(Data); break;
                case 101: Send(VERSION_RESPONSE, true, 1, Version); break;
                case 102:
                    Globals = Data.Take(16).ToArray();
                    Special(true);
                    break;
                case 103: Send(GLOBALS_RESPONSE, true, 1, Globals); break;
                case 104:
                    Globals = Default_Globals();
                    Special(true);
                    break;
                case 105: Write(new byte[] { 0x3C, 0xFF, 0xFF, 0xFF, 0x3E }); break;
                case 106: Send(DIAGNOSTIC_RESPONSE, true, 1, Status); break;
                case 107:
                    Upgrading = true;
                    Image.Clear();
                    Upgrade_Frame.Clear();
                    Request_Block(0xFFFD);
                    break;
            }
        }

        private static void Handle_Command(List<byte> Data)
        {
            int Max_Size = Data.Count >= 3 ? (Data[1] << 8) | Data[2] : 1000;
            switch (Data[0])
            {
                case 0x01:
                case 0x02:
                    if (Data[0] == 0x01) Parameters.Clear();
                    for (int Index = 1; Index + RECORD_SIZE <= Data.Count; Index += RECORD_SIZE)
                        Parameters[(ushort)((Data[Index] << 8) | Data[Index + 1])] = Data.GetRange(Index, RECORD_SIZE).ToArray();
                    Console.WriteLine("Holds " + Parameters.Count + " parameter(s)");
                    Special(true);
                    break;
                case 0x03:
                    Send_Split(PARAMETERS_RESPONSE, Parameters.Values.SelectMany(R => R).ToList(), Max_Size, Parameters.Count > 0);
                    break;
                case 0x05:
                    ushort Id = (ushort)Max_Size;
                    Send_Split(PARAMETERS_RESPONSE, Parameters.ContainsKey(Id) ? Parameters[Id].ToList() : new List<byte>(), 1000, Parameters.ContainsKey(Id));
                    break;
                case 0x07:
                    Send_Split(LOGGER_RESPONSE, Logger.ToList(), Max_Size, Logger.Length > 0 && Logger[0] > 0);
                    break;
                case 0x08:
                    Logger = new byte[] { 0 };
                    Special(true);
                    break;
            }
        }

        /// <summary>Sends the bytes in messages of at most Max_Size bytes, the last one flagged, or a special NCK when there is nothing.</summary>
        private static void Send_Split(int Type, List<byte> Bytes, int Max_Size, bool Has_Data)
        {
            if (!Has_Data)
            {
                Special(false);
                return;
            }
            int Chunk = Math.Max(1, Max_Size - 32);
            for (int Start = 0, Number = 1; Start < Bytes.Count; Start += Chunk, Number++)
            {
                List<byte> Data = new List<byte> { (byte)Type };
                Data.AddRange(Bytes.Skip(Start).Take(Chunk));
                Send(Type, Start + Chunk >= Bytes.Count, Number, Data);
            }
        }

        /// <summary>"Type,IsBinary,IsLast,Number,ConfigurationID," then the data.</summary>
        private static void Send(int Type, bool Last, int Number, IEnumerable<byte> Data)
        {
            int Configuration_Id = (Globals[4] << 8) | Globals[5];
            List<byte> Payload = Encoding.ASCII.GetBytes(Type + ",1," + (Last ? 1 : 0) + "," + Number + "," + Configuration_Id + ",").ToList();
            Payload.AddRange(Data);
            Send_Frame(Payload);
        }

        private static void Special(bool Ack) => Send_Frame(Encoding.ASCII.GetBytes(Ack ? "207,1" : "207,0").ToList());

        /// <summary>3C, the payload and its byte sum with 3C, 3E and 10 escaped, 3E.</summary>
        private static void Send_Frame(List<byte> Payload)
        {
            List<byte> Out = new List<byte> { 0x3C };
            Payload.Add((byte)Payload.Sum(B => B));
            foreach (byte B in Payload)
            {
                if (B == 0x3C || B == 0x3E || B == 0x10)
                {
                    Out.Add(0x10);
                    Out.Add(B == 0x3C ? (byte)0x01 : B == 0x3E ? (byte)0x02 : (byte)0x10);
                }
                else
                    Out.Add(B);
            }
            Out.Add(0x3E);
            Write(Out.ToArray());
        }

        private static void Write(byte[] Bytes)
        {
            lock (Write_Lock)
            {
                Line_Out.Write(Bytes, 0, Bytes.Length);
                Line_Out.Flush();
            }
        }

        private static void Request_Block(int Block)
        {
            Requested_Block = Block;
            Write(new byte[] { (byte)'{', (byte)(Block >> 8), (byte)Block, (byte)'}' });
        }

        /// <summary>
        /// An upgrade block arrives as '{', block (2 bytes), length (0 stands for 256), the data, the
        /// byte sum of block, length and data, '}'.
        /// </summary>
        private static void Upgrade_Byte(byte B)
        {
            if (Upgrade_Frame.Count == 0 && B != '{') return;
            Upgrade_Frame.Add(B);
            if (Upgrade_Frame.Count < 4) return;
            int Length = Upgrade_Frame[3] == 0 ? 256 : Upgrade_Frame[3];
            if (Upgrade_Frame.Count < Length + 6) return;

            int Block = (Upgrade_Frame[1] << 8) | Upgrade_Frame[2];
            List<byte> Data = Upgrade_Frame.GetRange(4, Length);
            bool Valid = Upgrade_Frame[Length + 5] == '}' && Block == Requested_Block &&
                         (byte)Upgrade_Frame.GetRange(1, Length + 3).Sum(X => X) == Upgrade_Frame[Length + 4];
            Upgrade_Frame.Clear();
            if (!Valid)
            {
                Console.WriteLine("Bad block frame, block " + Requested_Block + " asked again");
                Request_Block(Requested_Block);
                return;
            }
            int Next = Block + 1;
            if (Block == 0xFFFD)
            {
                Total_Blocks = (Data[0] << 8) | Data[1];
                Next = 0;
            }
            else
                Image.AddRange(Data);
            if (Next < Total_Blocks)
            {
                Request_Block(Next);
                return;
            }
            File.WriteAllBytes(Image_File, Image.ToArray());
            Console.WriteLine("Upgrade done: " + Total_Blocks + " block(s), " + Image.Count + " bytes written to " + Image_File);
            Upgrading = false;
            Request_Block(0xFFFF);
        }
    }
}
