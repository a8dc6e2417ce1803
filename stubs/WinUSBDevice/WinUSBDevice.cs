// Stand-in for the WinUSB component (WinUSBDevice) that the camera's USB link runs through on Windows.
// It talks to the camera stand-in (Camera.cs) instead of a USB device: Attached while the camera is
// in bulk mode, DeviceAttach / DeviceDetach when that changes (polled every half second), and one
// answer to read back for each request written.
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;

namespace WinUSBDevice
{
    public class WinUSBDevice : Component
    {
        public event Action DeviceAttach;
        public event Action DeviceDetach;

        private readonly SynchronizationContext context = SynchronizationContext.Current;
        private readonly Timer poll;
        private bool wasAttached;
        private byte[] answer;

        public WinUSBDevice()
        {
            wasAttached = Attached;
            poll = new Timer(Poll, null, 500, 500);
        }

        public bool Attached
        {
            get { return Camera.Mode == "bulk"; }
        }

        public int WriteBlocking(byte[] buffer)
        {
            CheckAttached();
            byte[] response = new byte[buffer.Length];
            Array.Copy(buffer, response, buffer.Length);
            byte[] payload = Camera.Answer(buffer);
            Array.Copy(payload, 0, response, Camera.PayloadStart, payload.Length);
            answer = response;
            return buffer.Length;
        }

        public byte[] ReadBlocking(int count)
        {
            CheckAttached();
            if (answer == null)
                throw new IOException("No answer from the camera");
            byte[] response = new byte[count];
            Array.Copy(answer, response, Math.Min(count, answer.Length));
            answer = null;
            return response;
        }

        private void CheckAttached()
        {
            if (!Attached)
                throw new IOException("The camera is not attached");
        }

        private void Poll(object state)
        {
            bool attached = Attached;
            if (attached == wasAttached)
                return;
            wasAttached = attached;
            Action handler = attached ? DeviceAttach : DeviceDetach;
            if (handler == null)
                return;
            if (context != null)
                context.Post(delegate { handler(); }, null);
            else
                handler();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                poll.Dispose();
            base.Dispose(disposing);
        }
    }
}
