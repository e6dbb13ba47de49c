/*
 * Owns the serial port and a background polling thread for one device. Start opens the port and
 * starts the thread. Each cycle of about 10 ms drains unsolicited input through the device's
 * PreProcessInput, then runs one queued tare or zero command, or else the device's default
 * command. Results and errors reach the UI thread by BeginInvoke on the invoker control, where
 * device listeners are called. Stop joins the thread before closing the port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using MelviDex.Comm.Modbus;

namespace MelviDex.Comm
{
    abstract class SelvariaCommander : IDisposable
    {
        private SerialPort port;
        private ConnectionData connData;
        private SelvariaCommSystem owner;
        protected SelvariaDevice device;

        /// <summary>
        /// The UI thread enqueues through TareScale and ZeroScale while the polling thread
        /// dequeues, so every access takes this lock.
        /// </summary>
        Queue<SelvariaCommand> cmdQueue = new Queue<SelvariaCommand>();
        Thread thread;
        Control invoker;
        /// <summary>
        /// The polling loop checks this flag once per cycle.
        /// </summary>
        bool stop;

        public SelvariaCommander(ConnectionData connData, SelvariaCommSystem owner, Control invoker)
        {
            this.connData = connData;
            this.owner = owner;
            this.invoker = invoker;
        }

        public SelvariaDevice Device
        {
            get
            {
                return device;
            }
        }

        public SelvariaCommSystem Owner
        {
            get
            {
                return owner;
            }
        }

        protected virtual void OpenPort()
        {
            if (port == null)
            {
                var newPort = new SerialPort(connData.PortInfo.PortName, connData.PortInfo.BaudRate, connData.PortInfo.Parity, connData.PortInfo.DataBits, connData.PortInfo.StopBits);
                // With this timeout, a blocked read on BaseStream throws TimeoutException after
                // one second instead of hanging the polling thread.
                newPort.ReadTimeout = 1000;
                // Kept only once open, so a failed open is tried again by the next Start.
                newPort.Open();
                port = newPort;
            }
        }

        protected virtual void ClosePort()
        {
            if (port != null)
            {
                port.Close();
            }
            port = null;
        }

        public void Start()
        {
            OpenPort();
            // A second Start while running only retries OpenPort and never starts a second thread.
            if (thread == null)
            {
                stop = false;
                thread = new Thread(ThreadProc);
                thread.Start();
            }
        }

        public void Stop()
        {
            // Join waits for the current cycle to finish, including any blocking read.
            stop = true;
            if (thread != null)
            {
                thread.Join();
                thread = null;
            }
            // The port closes only after the thread has ended, so no read is still using it.
            ClosePort();
        }

        private void EnqueueCommand(SelvariaCommand cmd)
        {
            lock (cmdQueue)
            {
                cmdQueue.Enqueue(cmd);
            }
        }

        private SelvariaCommand DequeueCommand()
        {
            lock (cmdQueue)
            {
                try
                {
                    if (cmdQueue.Count > 0) return cmdQueue.Dequeue();
                }
                catch (Exception)
                {
                }
                return null;
            }
        }

        public void TareScale()
        {
            // A device may return null here. The null entry is dequeued like an empty queue, and
            // the default command runs instead.
            EnqueueCommand(device.TareCommand());
        }

        public void ZeroScale()
        {
            EnqueueCommand(device.ZeroCommand());
        }

        private void ThreadProc()
        {
            // Without a device the thread ends at once, and Stop still joins it normally.
            if (device == null) return;

            while (!stop)
            {
                Thread.Sleep(10);

                try
                {
                    bool measReady = false;

                    if (port != null)
                    {
                        // Buffered bytes are processed before the next request is sent, so
                        // leftover bytes are not read as that request's reply.
                        while (port.BytesToRead > 0)
                        {
                            device.PreProcessInput(port.BaseStream, out measReady);
                            if (measReady)
                                TryInvoke(new Action(() => { NotifyDisplayRead(device); }));
                        }
                    }

                    SelvariaCommand cmd = DequeueCommand();
                    if (cmd == null) cmd = device?.DefaultCommand();

                    if (cmd != null)
                    {
                        // The stream is null when no port was opened, as with the emulator.
                        cmd.Action((port != null) ? port.BaseStream : null);
                        TryInvoke(new Action(() => { NotifyCommand(cmd); }));
                    }
                }
                catch (TimeoutException exc)
                {
                    // A timeout is reported and polling retries on the next cycle without an extra
                    // pause.
                    TryInvoke(new Action(() => { NotifyError(exc); }));
                }
                catch (Exception exc)
                {
                    TryInvoke(new Action(() => { NotifyError(exc); }));
                    Console.WriteLine(exc.ToString());
                    // Other errors are logged and followed by a one-second pause before the next
                    // cycle.
                    Thread.Sleep(1000);
                }
            }
        }

        private void TryInvoke(Delegate method)
        {
            try
            {
                // BeginInvoke queues the call and does not wait for it. If it throws, for example
                // on a control with no window handle, the notification is dropped and logged.
                invoker.BeginInvoke(method);
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.ToString());
            }
        }

        internal static void NotifyDisplayRead(SelvariaDevice dev)
        {
            try
            {
                dev.NotifyDisplayRead(true);
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.ToString());
            }
        }

        internal static void NotifyCommand(SelvariaCommand cmd)
        {
            try
            {
                cmd.Notify();
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.ToString());
            }
        }

        private void NotifyError(Exception exc)
        {
            try
            {
                // Sets the device offline, so MakeMeasurement refuses until the next successful
                // read.
                device.NotifyError(exc);
            }
            catch (Exception exc2)
            {
                Console.WriteLine(exc2.ToString());
            }
        }

        public void Dispose()
        {
            Stop();
            if (device != null) device.Dispose();
        }
    }

    class FrameException : Exception
    {
        public FrameException(string message) : base(message) { }
    }
}
