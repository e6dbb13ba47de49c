using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MelviDex.Comm;
using MelviDex.Comm.Modbus;
using MelviDex.Database;
using MelviDex.Properties;
using MelviDex.Visuals;

namespace MelviDex.Tests
{
    /// <summary>
    /// A serial line as the program sees it: reads give the scale's answer, writes are kept.
    /// </summary>
    class ScaleStream : Stream
    {
        private readonly MemoryStream answer;
        public MemoryStream Written { get; } = new MemoryStream();

        public ScaleStream(byte[] answer)
        {
            this.answer = new MemoryStream(answer);
        }

        public override int Read(byte[] buffer, int offset, int count) => answer.Read(buffer, offset, count);
        public override void Write(byte[] buffer, int offset, int count) => Written.Write(buffer, offset, count);
        public override void Flush() { }
        public override bool CanRead => true;
        public override bool CanSeek => false;
        public override bool CanWrite => true;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
    }

    class Listener : ISelvariaDeviceListener
    {
        public bool? Ready;
        public bool DescRead;

        public void DisplayRead(SelvariaDevice sender, bool ready) { Ready = ready; }
        public void CommunicationError(Exception exc) { }
        public void ScaleDescRead(SelvariaDevice sender) { DescRead = true; }
    }

    /// <summary>
    /// A fresh database file in a folder of its own, made the working folder while it is open.
    /// </summary>
    class TempDb : IDisposable
    {
        private readonly string oldDir = Environment.CurrentDirectory;
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        public DbInterface Db { get; } = new DbInterface();

        public TempDb()
        {
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            Db.Open();
        }

        public void Dispose()
        {
            Db.Close();
            Environment.CurrentDirectory = oldDir;
            Directory.Delete(dir, true);
        }
    }

    static class Support
    {
        /// <summary>
        /// The entry point of this assembly, which runs as the program in RunAsTheProgram.
        /// </summary>
        static void Main() { }

        /// <summary>
        /// Runs the code in a new application domain whose entry assembly is this one, with the
        /// program's App.config: Mono's settings provider saves and reads user settings through the
        /// entry assembly's config, which the test host's own domain does not have.
        /// </summary>
        public static void RunAsTheProgram(CrossAppDomainDelegate code)
        {
            var domain = AppDomain.CreateDomain("program", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(typeof(Support).Assembly.Location);
                domain.DoCallBack(code);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Saved settings back to their defaults (emulator, ZOTX, no keyboard input), then the
        /// protocol and device type asked for.
        /// </summary>
        public static ConnectionData UseSettings(string protocol = "Emulator", string devType = "ZOTX")
        {
            Settings.Default.Reset();
            Settings.Default.ConnDataProtocol = protocol;
            Settings.Default.ConnDataDeviceType = devType;
            return new ConnectionData();
        }

        public static byte[] P1P4Frame(string body) => Encoding.ASCII.GetBytes("\x02" + body + "\x03");

        /// <summary>
        /// The body followed by its CRC, low byte first, as Transfer computes it.
        /// </summary>
        public static byte[] ModbusFrame(params byte[] body)
        {
            var ms = new MemoryStream();
            var tr = new Transfer(ms);
            tr.WriteBytes(body);
            ushort crc = tr.crc;
            ms.WriteByte((byte)crc);
            ms.WriteByte((byte)(crc >> 8));
            return ms.ToArray();
        }

        public static ScaleStream Run(SelvariaCommand cmd, byte[] answer)
        {
            var line = new ScaleStream(answer);
            cmd.Action(line);
            cmd.Notify();
            return line;
        }

        public static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done())
            {
                if (DateTime.Now > end) throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static Label Display(SelvariaControl control) => control.Controls.OfType<Label>().Single();

        /// <summary>
        /// A mouse click on the scale's face at a point of its pixels.
        /// </summary>
        public static void ClickFace(SelvariaControl control, int x, int y)
        {
            var panel = control.Controls.OfType<PseudoBtnPanel>().Single();
            Invoke(panel, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        public static void Invoke(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }
    }
}
