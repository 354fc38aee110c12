using Obvoto.BaseClasses;
using Obvoto.ErrorReporting;
using Microsoft.ApplicationInsights.DataContracts;

namespace Obvoto.VideoCapture
{
    public partial class VideoCaptureApiEx : Api
    {
        /// <summary>
        /// Each event uses explicit add and remove accessors, so its handlers are stored in the
        /// field named inside those accessors. Code that raises an event must read that field, not
        /// the event itself.
        /// </summary>
        public event PlayerOpenResponse_Delegate PlayerOpened
        {
            add { li += value; }
            remove { li -= value; }
        }

        public event BoolDelegate PlayerClosed
        {
            add { lj += value; }
            remove { lj -= value; }
        }

        public event BoolDelegate PlayerPositionSet
        {
            add { lk += value; }
            remove { lk -= value; }
        }

        public event BoolDelegate PlayerVideoWindowSet
        {
            add { ll += value; }
            remove { ll -= value; }
        }

        public event BoolDelegate PlayerVideoWindowUpdated
        {
            add { lm += value; }
            remove { lm -= value; }
        }

        public event BoolDelegate PlayerVideoWindowRedrawn
        {
            add { ln += value; }
            remove { ln -= value; }
        }

        public event BoolDelegate PlayerDisplayModeChanged
        {
            add { lo += value; }
            remove { lo -= value; }
        }

        public event BitmapDelegate PlayerGetSnapshot
        {
            add { lp += value; }
            remove { lp -= value; }
        }

        public event PlayerMuteSoundResponse_Delegate PlayerMuteSound
        {
            add { lq += value; }
            remove { lq -= value; }
        }

        public event SizeDelegate PlayerAspectRatioChanged
        {
            add { lr += value; }
            remove { lr -= value; }
        }

        public event PlayerGetThumbnailResponse_Delegate PlayerGetThumbnail
        {
            add { ls += value; }
            remove { ls -= value; }
        }

        public event PropertyItem_Delegate PlayerClipExported
        {
            add { lt += value; }
            remove { lt -= value; }
        }

        /// <summary>
        /// The events from here on follow one merge of recorded audio and video into a file: it
        /// starts, it may be queued, it reports progress, and it finishes successfully. Each stage
        /// has its own subscription.
        /// </summary>
        public event IntPtrDelegate MultiplexerStarted
        {
            add { lu += value; }
            remove { lu -= value; }
        }

        public event IntPtrBoolRefDelegate MultiplexerQueued
        {
            add { lv += value; }
            remove { lv -= value; }
        }

        public event MuxProgressResponse_Delegate MultiplexerProgressUpdate
        {
            add { lw += value; }
            remove { lw -= value; }
        }

        public event IntPtrDelegate MultiplexerStoppedSuccess
        {
            add { lx += value; }
            remove { lx -= value; }
        }
    }
}
