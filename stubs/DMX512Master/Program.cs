// Stand-in for the USB DMX512 master interface (NXP LPC11U14 DMX512 Master), a device these
// machines lack. It speaks the master's framing on standard input and output (socat joins it to a
// pseudo-terminal that the program opens as its COM port), keeps the 512 DMX levels and the output
// settings, and simulates the RDM lamps named on its command line. What it was sent and what it
// changed is printed on standard error.
// Usage: DMX512Master.exe "UID,address,footprint,device label,software label,a.b.c.d" ...
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace DMX512Master
{
    class Lamp
    {
        public ulong Uid;
        public int Address;
        public int Footprint;
        public string Label;
        public string SoftwareLabel;
        public byte[] SoftwareVersion;
        public bool Muted;
        public bool Identify;

        public string Name { get { return Uid.ToString("X12"); } }
    }

    class Program
    {
        const ulong Broadcast = 0xffffffffffff;
        const string WidgetType = "NXP LPC11U14 DMX512 Master (stand-in)";
        static readonly byte[] UniqueId = { 0x12, 0x34, 0x56, 0x78 };

        static Stream output;
        static byte[] levels = new byte[512];
        static int slotCount = 512;
        static byte breakTime = 16, mabTime = 1, refreshRate = 40;
        static List<Lamp> lamps = new List<Lamp>();

        static void Main(string[] args)
        {
            foreach (string arg in args)
            {
                string[] f = arg.Split(',');
                lamps.Add(new Lamp
                {
                    Uid = ulong.Parse(f[0], System.Globalization.NumberStyles.HexNumber),
                    Address = int.Parse(f[1]),
                    Footprint = int.Parse(f[2]),
                    Label = f[3],
                    SoftwareLabel = f[4],
                    SoftwareVersion = f[5].Split('.').Select(byte.Parse).ToArray()
                });
                Log("lamp {0}: address {1}, footprint {2}, label '{3}'", lamps.Last().Name, f[1], f[2], f[3]);
            }
            output = Console.OpenStandardOutput();
            Stream input = new BufferedStream(Console.OpenStandardInput());
            int b;
            while ((b = input.ReadByte()) >= 0)
            {
                if (b != 0x7e) continue;
                int label = input.ReadByte();
                int length = input.ReadByte() | (input.ReadByte() << 8);
                byte[] data = new byte[length];
                int read = 0;
                while (read < length)
                {
                    int n = input.Read(data, read, length - read);
                    if (n <= 0) return;
                    read += n;
                }
                if (input.ReadByte() == 0xe7) Handle(label, data);
            }
        }

        static void Log(string format, params object[] args)
        {
            Console.Error.WriteLine("master: " + format, args);
        }

        static void Send(int label, byte[] data)
        {
            byte[] frame = new byte[data.Length + 5];
            frame[0] = 0x7e;
            frame[1] = (byte)label;
            frame[2] = (byte)(data.Length & 0xff);
            frame[3] = (byte)(data.Length >> 8);
            data.CopyTo(frame, 4);
            frame[frame.Length - 1] = 0xe7;
            output.Write(frame, 0, frame.Length);
            output.Flush();
        }

        static void Handle(int label, byte[] data)
        {
            switch (label)
            {
                case 0x69:
                    Log("widget type asked");
                    Send(97, Encoding.ASCII.GetBytes(WidgetType));
                    break;
                case 0x0a:
                    Log("unique id asked");
                    Send(10, UniqueId);
                    break;
                case 0x03:
                    Log("output state asked");
                    Send(3, new byte[] { 0, 0, breakTime, mabTime, refreshRate });
                    break;
                case 0x04:
                    breakTime = data[2]; mabTime = data[3]; refreshRate = data[4];
                    Log("output state set: break {0}, MAB {1}, refresh rate {2}", breakTime, mabTime, refreshRate);
                    break;
                case 0x05:
                    Log("levels asked: {0} slots", slotCount);
                    Send(5, new byte[] { 0, 0 }.Concat(levels.Take(slotCount)).ToArray());
                    break;
                case 0x06:
                    SetLevels(data);
                    break;
                case 114:
                    Send(114, new byte[] { refreshRate, 0 });
                    break;
                case 0x0b:
                    Discover(data);
                    break;
                case 0x07:
                    if (data.Length >= 26 && data[0] == 0xcc) Rdm(data);
                    break;
                default:
                    Log("label 0x{0:X2} taken: {1}", label, BitConverter.ToString(data));
                    break;
            }
        }

        static void SetLevels(byte[] data)
        {
            if (data.Length < 1 || data[0] != 0) return;
            int count = Math.Min(data.Length - 1, levels.Length);
            if (count != slotCount) Log("slot count {0} -> {1}", slotCount, count);
            slotCount = count;
            for (int i = 0; i < count; i++)
            {
                if (levels[i] != data[i + 1]) Log("level slot {0}: {1} -> {2}", i + 1, levels[i], data[i + 1]);
                levels[i] = data[i + 1];
            }
        }

        static ulong Uid(byte[] data, int offset)
        {
            ulong uid = 0;
            for (int i = 0; i < 6; i++) uid = (uid << 8) | data[offset + i];
            return uid;
        }

        static byte[] UidBytes(ulong uid)
        {
            byte[] bytes = new byte[6];
            for (int i = 0; i < 6; i++) bytes[i] = (byte)(uid >> (40 - 8 * i));
            return bytes;
        }

        /// <summary>
        /// DISC_UNIQUE_BRANCH: every unmuted lamp in the range answers with its encoded UID (each
        /// byte sent as b | 0xAA and b | 0x55). Two or more answers overlap on the line and their
        /// checksum fails.
        /// </summary>
        static void Discover(byte[] data)
        {
            ulong lower = Uid(data, 24), upper = Uid(data, 30);
            List<Lamp> found = lamps.Where(l => !l.Muted && l.Uid >= lower && l.Uid <= upper).ToList();
            Log("discovery {0:X12}..{1:X12}: {2} answer(s)", lower, upper, found.Count);
            if (found.Count == 0) return;
            byte[] encoded = Enumerable.Repeat((byte)0xff, 12).ToArray();
            foreach (Lamp lamp in found)
            {
                byte[] uid = UidBytes(lamp.Uid);
                for (int i = 0; i < 6; i++)
                {
                    encoded[2 * i] &= (byte)(uid[i] | 0xaa);
                    encoded[2 * i + 1] &= (byte)(uid[i] | 0x55);
                }
            }
            ushort checksum = (ushort)(encoded.Sum(b => b) + (found.Count > 1 ? 1 : 0));
            byte[] preamble = { 0, 0xfe, 0xfe, 0xfe, 0xfe, 0xfe, 0xfe, 0xfe, 0xaa };
            byte[] encodedChecksum = { (byte)((checksum >> 8) | 0xaa), (byte)((checksum >> 8) | 0x55), (byte)(checksum | 0xaa), (byte)(checksum | 0x55) };
            Send(5, preamble.Concat(encoded).Concat(encodedChecksum).ToArray());
        }

        static void Rdm(byte[] request)
        {
            ulong dest = Uid(request, 3);
            int commandClass = request[20];
            int pid = (request[21] << 8) | request[22];
            byte[] parameter = request.Skip(24).Take(request[23]).ToArray();
            foreach (Lamp lamp in lamps.Where(l => dest == Broadcast || l.Uid == dest))
            {
                byte[] reply = Apply(lamp, commandClass, pid, parameter);
                if (reply != null && dest != Broadcast) Respond(request, lamp, reply);
            }
        }

        /// <summary>
        /// Carries out one request on a lamp; returns the parameter data of the answer, or null
        /// when the lamp does not know the request.
        /// </summary>
        static byte[] Apply(Lamp lamp, int commandClass, int pid, byte[] parameter)
        {
            switch ((commandClass << 16) | pid)
            {
                case 0x100002:
                case 0x100003:
                    lamp.Muted = pid == 0x0002;
                    Log("lamp {0}: {1}", lamp.Name, lamp.Muted ? "muted" : "unmuted");
                    return new byte[2];
                case 0x301000:
                    lamp.Identify = parameter[0] != 0;
                    Log("lamp {0}: identify {1}", lamp.Name, lamp.Identify ? "on" : "off");
                    return new byte[0];
                case 0x300082:
                    string label = Encoding.ASCII.GetString(parameter.TakeWhile(c => c != 0).ToArray());
                    Log("lamp {0}: label '{1}' -> '{2}'", lamp.Name, lamp.Label, label);
                    lamp.Label = label;
                    return new byte[0];
                case 0x3000f0:
                    int address = (parameter[0] << 8) | parameter[1];
                    Log("lamp {0}: address {1} -> {2}", lamp.Name, lamp.Address, address);
                    // The stub stores any value, including 0 and values above 512, and answers
                    // with an ACK; an E1.20 responder refuses a DMX_START_ADDRESS outside 1..512
                    // with a NACK for data out of range.
                    lamp.Address = address;
                    return new byte[0];
                case 0x200060:
                    Log("lamp {0}: device info asked", lamp.Name);
                    // The stub leaves device model ID, product category, sub-device count and
                    // sensor count at zero and fixes the personality at 1 of 1, whereas a real
                    // lamp reports its own values in these DEVICE_INFO fields.
                    byte[] info = new byte[0x13];
                    info[0] = 1; // RDM protocol 1.0
                    lamp.SoftwareVersion.CopyTo(info, 6);
                    info[10] = (byte)(lamp.Footprint >> 8); info[11] = (byte)lamp.Footprint;
                    info[12] = 1; info[13] = 1; // personality 1 of 1
                    info[14] = (byte)(lamp.Address >> 8); info[15] = (byte)lamp.Address;
                    return info;
                case 0x200082:
                    Log("lamp {0}: label asked", lamp.Name);
                    return Encoding.ASCII.GetBytes(lamp.Label);
                case 0x2000c0:
                    Log("lamp {0}: software label asked", lamp.Name);
                    return Encoding.ASCII.GetBytes(lamp.SoftwareLabel);
            }
            // The stub sends no answer at all to a request it does not know; an E1.20 responder
            // answers a non-broadcast request for an unsupported PID with a NACK giving the
            // unknown PID reason.
            Log("lamp {0}: command class 0x{1:X2}, PID 0x{2:X4} not known", lamp.Name, commandClass, pid);
            return null;
        }

        /// <summary>
        /// An ACK in a label 5 frame: entry byte, then the RDM response to the controller.
        /// </summary>
        static void Respond(byte[] request, Lamp lamp, byte[] parameter)
        {
            List<byte> rdm = new List<byte> { 0xcc, 0x01, (byte)(24 + parameter.Length) };
            rdm.AddRange(request.Skip(9).Take(6));
            rdm.AddRange(UidBytes(lamp.Uid));
            rdm.AddRange(new byte[] { request[15], 0x00, 0, 0, 0, (byte)(request[20] + 1), request[21], request[22], (byte)parameter.Length });
            rdm.AddRange(parameter);
            ushort checksum = 0;
            foreach (byte b in rdm) checksum += b;
            rdm.Add((byte)(checksum >> 8));
            rdm.Add((byte)checksum);
            rdm.Insert(0, 0);
            Send(5, rdm.ToArray());
        }
    }
}
