using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace AIS220_Device_Monitor.Tests
{
    /// <summary>
    /// A pseudo-terminal pair made by socat: Port_Name is the program's end, Far is the device's
    /// end. Opening a SerialPort on a pty needs the modem-line shim preloaded (see README).
    /// </summary>
    public sealed class Serial_Line : IDisposable
    {
        public readonly string Port_Name;
        public readonly FileStream Far;
        private readonly FileStream Far_Reader;
        private readonly string Far_Name;
        private readonly Process Socat;

        public Serial_Line()
        {
            string Base = Path.Combine(Path.GetTempPath(), "ais220-test-" + Guid.NewGuid().ToString("N"));
            Port_Name = Base + "-program";
            Far_Name = Base + "-device";
            Socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Port_Name + " pty,raw,echo=0,link=" + Far_Name) { UseShellExecute = false });
            for (int Wait = 0; Wait < 100 && !(File.Exists(Port_Name) && File.Exists(Far_Name)); Wait++)
                Thread.Sleep(50);
            Far = new FileStream(Far_Name, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            Far_Reader = new FileStream(Far_Name, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            new Thread(Read_Far) { IsBackground = true }.Start();
        }

        public void Write(params byte[] Bytes)
        {
            Far.Write(Bytes, 0, Bytes.Length);
            Far.Flush();
        }

        /// <summary>Returns what the program wrote, once it has written and then been quiet a while.</summary>
        public byte[] Read(int Timeout_Ms = 5000)
        {
            DateTime End = DateTime.Now.AddMilliseconds(Timeout_Ms);
            int Seen = -1;
            while (DateTime.Now < End)
            {
                Thread.Sleep(200);
                lock (Received)
                {
                    if (Received.Count > 0 && Received.Count == Seen)
                        break;
                    Seen = Received.Count;
                }
            }
            lock (Received)
            {
                byte[] Got = Received.ToArray();
                Received.Clear();
                return Got;
            }
        }

        private readonly List<byte> Received = new List<byte>();

        public int Available { get { lock (Received) return Received.Count; } }

        private void Read_Far()
        {
            byte[] Buffer = new byte[4096];
            try
            {
                int Count;
                while ((Count = Far_Reader.Read(Buffer, 0, Buffer.Length)) > 0)
                    lock (Received) Received.AddRange(Buffer.Take(Count));
            }
            catch { }
        }

        /// <summary>A device frame: 3C, then the payload and its byte sum with 3C, 3E and 10 escaped, then 3E.</summary>
        public static byte[] Frame(params byte[] Payload)
        {
            List<byte> Out = new List<byte> { 0x3C };
            foreach (byte B in Payload.Concat(new[] { (byte)Payload.Sum(X => X) }))
            {
                if (B == 0x3C || B == 0x3E || B == 0x10)
                    Out.AddRange(new byte[] { 0x10, B == 0x3C ? (byte)0x01 : B == 0x3E ? (byte)0x02 : (byte)0x10 });
                else
                    Out.Add(B);
            }
            Out.Add(0x3E);
            return Out.ToArray();
        }

        /// <summary>A device message as the program parses it: "Type,1,Last,Number,100," then the data.</summary>
        public static byte[] Message(int Type, bool Last, int Number, params byte[] Data) =>
            Encoding.ASCII.GetBytes(Type + ",1," + (Last ? 1 : 0) + "," + Number + ",100,").Concat(Data).ToArray();

        public void Dispose()
        {
            try { Socat.Kill(); } catch { }
            Far.Dispose();
        }
    }
}
