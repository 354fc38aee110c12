using System.Drawing;
using System.Windows.Forms;
using GameCapture.Controls;
using Obvoto.VideoCapture;
using Xunit;

namespace GameCapture.Tests.Controls
{
    /// <summary>
    /// The video area letterboxes the picture to its aspect ratio: black borders above and below
    /// a wide area, left and right of a tall one.
    /// </summary>
    public class AdvancedVideoWindowTests
    {
        public AdvancedVideoWindowTests()
        {
            // What Game.Main does before the main window exists: the capture API is created.
            System.Reflection.FieldInfo api = typeof(Game).GetField("videoCaptureApi", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            if (api.GetValue(null) == null)
                api.SetValue(null, new VideoCaptureApiEx());
        }

        private static Rectangle VideoBounds(int width, int height, VideoCapture_AspectRatio aspectRatio)
        {
            using (Form form = new Form())
            using (AdvancedVideoWindow window = new AdvancedVideoWindow())
            {
                form.ClientSize = new Size(width, height);
                window.Dock = DockStyle.Fill;
                form.Controls.Add(window);
                // The video panel is laid out while the preview runs.
                window.Mode = VideoWindowMode.VideoPreview;
                window.AspectRatio = aspectRatio;
                form.Show();
                Application.DoEvents();
                return new Rectangle(window.PointToClient(window.VideoPanel.PointToScreen(Point.Empty)), window.VideoPanel.Size);
            }
        }

        [Theory]
        [InlineData(1000, 1000, VideoCapture_AspectRatio.Format_16_9, 1000, 562)]
        [InlineData(1000, 1000, VideoCapture_AspectRatio.Format_4_3, 1000, 750)]
        [InlineData(1600, 600, VideoCapture_AspectRatio.Format_16_9, 1066, 600)]
        public void PictureIsCentredAtItsAspectRatio(int width, int height, VideoCapture_AspectRatio aspectRatio, int videoWidth, int videoHeight)
        {
            Rectangle video = VideoBounds(width, height, aspectRatio);

            Assert.InRange(video.Width, videoWidth - 2, videoWidth + 2);
            Assert.InRange(video.Height, videoHeight - 2, videoHeight + 2);
            Assert.InRange(video.Left, (width - videoWidth) / 2 - 2, (width - videoWidth) / 2 + 2);
            Assert.InRange(video.Top, (height - videoHeight) / 2 - 2, (height - videoHeight) / 2 + 2);
        }

        [Fact]
        public void VideoSizeFitsTheNarrowerSide()
        {
            using (AdvancedVideoWindow window = new AdvancedVideoWindow())
            {
                Assert.Equal(new Size(1920, 1080), window.CalculateVideoSize(new Size(1920, 1200), VideoCapture_AspectRatio.Format_16_9));
                Assert.Equal(new Size(800, 600), window.CalculateVideoSize(new Size(800, 700), VideoCapture_AspectRatio.Format_4_3));
            }
        }
    }
}
