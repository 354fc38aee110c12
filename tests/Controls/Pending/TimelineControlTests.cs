using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using GameCapture.Controls.Timeline;
using Obvoto.VideoCapture;
using Xunit;

namespace GameCapture.Tests.Controls
{
    /// <summary>
    /// The editing rules of the timeline: a 10 s recording with a GOP every second is opened as the
    /// file player reports it (exclusive stop times), then split, deleted, zoomed and undone.
    /// </summary>
    public class TimelineControlTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly Form form = new Form();
        private readonly TimelineControl timeline = new TimelineControl();

        public TimelineControlTests()
        {
            // What Game.Main does before the editor exists: the capture API is created.
            FieldInfo api = typeof(Game).GetField("videoCaptureApi", BindingFlags.NonPublic | BindingFlags.Static);
            if (api.GetValue(null) == null)
                api.SetValue(null, new VideoCaptureApiEx());

            form.ClientSize = new System.Drawing.Size(800, 150);
            timeline.Dock = DockStyle.Fill;
            form.Controls.Add(timeline);
            form.Show();
            Application.DoEvents();

            VideoCapture_PlayerOpenResponseManaged response = new VideoCapture_PlayerOpenResponseManaged();
            response.data.success = true;
            response.gopStartPositionsMs = new List<ulong>();
            for (ulong ms = 0; ms < 10000; ms += 1000) response.gopStartPositionsMs.Add(ms);
            response.clipList = new List<VideoCapture_Clip> { new VideoCapture_Clip { startTimeMs = 0, stopTimeMs = 10000, originalStartTimeMs = 0, originalStopTimeMs = 10000 } };
            // Api_PlayerOpened posts this to the UI thread.
            typeof(TimelineControl).GetMethod("OnPlayerOpened", Private).Invoke(timeline, new object[] { response });
        }

        public void Dispose()
        {
            form.Dispose();
        }

        private List<VideoCapture_Clip> Clips()
        {
            return (List<VideoCapture_Clip>)typeof(TimelineControl).GetMethod("GetClipListFromUI", Private).Invoke(timeline, null);
        }

        private void AssertClips(params ulong[] startStop)
        {
            List<VideoCapture_Clip> clips = Clips();
            Assert.Equal(startStop.Length / 2, clips.Count);
            for (int i = 0; i < clips.Count; i++)
            {
                Assert.Equal(startStop[2 * i], clips[i].startTimeMs);
                Assert.Equal(startStop[2 * i + 1], clips[i].stopTimeMs);
            }
        }

        [Fact]
        public void SplitAtThePlayheadIsUndoneAndRedone()
        {
            timeline.Jump(JumpType.Steps, 4);
            Assert.Equal(4000UL, timeline.CurrentPositionMs);

            Assert.True(timeline.SplitClip());
            AssertClips(0, 3999, 4000, 9999);

            Assert.True(timeline.Undo());
            AssertClips(0, 9999);
            Assert.False(timeline.Undo());

            Assert.True(timeline.Redo());
            AssertClips(0, 3999, 4000, 9999);
            Assert.False(timeline.Redo());
        }

        [Fact]
        public void SelectedSegmentIsDeletedButNeverTheWholeRecording()
        {
            timeline.Jump(JumpType.Steps, 4);
            timeline.SplitClip();

            timeline.SelectAllSegments(true);
            Assert.False(timeline.DeleteClips());

            timeline.SelectSegmentAtPlayhead();
            Assert.True(timeline.DeleteClips());
            AssertClips(0, 3999);
            Assert.Equal(3999UL, timeline.MaxPositionMs);
        }

        [Fact]
        public void ZoomDoublesAndHalvesTheClipWidth()
        {
            Func<int> width = () => ((Control)((Obvoto.BaseClasses.UI.ScrollablePanel)typeof(TimelineControl).GetField("panelClips", Private).GetValue(timeline)).Items[0]).Width;
            int before = width();

            timeline.ZoomIn();
            Assert.InRange(width(), 2 * before - 2, 2 * before + 2);

            timeline.ZoomOut();
            Assert.InRange(width(), before - 1, before + 1);
        }
    }
}
