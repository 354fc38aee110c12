// Stand-in for Obvoto.BaseClasses.MessageHook (maker's framework library, not served): watches the
// key and mouse messages of the application's UI thread (an application message filter) and hands
// them to its handlers first; a handler answering true consumes the message. Mouse positions are
// in screen coordinates.
using System.Windows.Forms;

namespace Obvoto.BaseClasses
{
    public class MessageHook : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_RBUTTONUP = 0x0205;
        private const int WM_MBUTTONDOWN = 0x0207;
        private const int WM_MBUTTONUP = 0x0208;

        private bool installed = false;

        public event KeyEventHandlerEx KeyDown;
        public event MouseEventHandlerEx MouseMove;
        public event MouseEventHandlerEx MouseDown;
        public event MouseEventHandlerEx MouseUp;

        public object Owner { get; private set; }

        public void Init(object owner)
        {
            Owner = owner;
            if (installed) return;
            Application.AddMessageFilter(this);
            installed = true;
        }

        public void Release()
        {
            if (!installed) return;
            Application.RemoveMessageFilter(this);
            installed = false;
        }

        public bool PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_KEYDOWN:
                case WM_SYSKEYDOWN:
                    return KeyDown != null && KeyDown(this, new KeyEventArgs((Keys)(int)(long)m.WParam | Control.ModifierKeys));
                case WM_MOUSEMOVE:
                    return Raise(MouseMove, Control.MouseButtons);
                case WM_LBUTTONDOWN: return Raise(MouseDown, MouseButtons.Left);
                case WM_RBUTTONDOWN: return Raise(MouseDown, MouseButtons.Right);
                case WM_MBUTTONDOWN: return Raise(MouseDown, MouseButtons.Middle);
                case WM_LBUTTONUP: return Raise(MouseUp, MouseButtons.Left);
                case WM_RBUTTONUP: return Raise(MouseUp, MouseButtons.Right);
                case WM_MBUTTONUP: return Raise(MouseUp, MouseButtons.Middle);
            }
            return false;
        }

        private bool Raise(MouseEventHandlerEx handler, MouseButtons button)
        {
            if (handler == null) return false;
            System.Drawing.Point position = Cursor.Position;
            return handler(this, new MouseEventArgs(button, 1, position.X, position.Y, 0));
        }
    }
}
