using System;
using Obvoto.VideoCapture;
using Xunit;

namespace GameCapture.Tests.CaptureApi
{
	/// <summary>
	/// The control bar's scene of the live preview (COverlaySet): overlays are moved in z-order,
	/// removed, and tell whether a webcam is in the scene (which switches the webcam track).
	/// </summary>
	public class OverlaySetTests
	{
		static COverlay Add(COverlaySet scene, OverlayType type, string webcamId = "")
		{
			COverlaySourceWindows source = new COverlaySourceWindows(type, new EGCSize(640, 360), 32);
			source.mWebcamId = webcamId;
			COverlay overlay = new COverlay(source);
			scene.Add(overlay);
			return overlay;
		}

		static uint IdAt(COverlaySet scene, uint index)
		{
			COverlay overlay = new COverlay();
			Assert.True(scene.GetOverlayAt(index, overlay));
			return overlay.GetId();
		}

		[Fact]
		public void Overlays_MoveInZOrderButNeverBehindTheGame_AndWebcamFollowsRemoval()
		{
			COverlaySet scene = new COverlaySet();
			uint game = Add(scene, OverlayType.OverlayType_GameVideo).GetId();
			uint webcam = Add(scene, OverlayType.OverlayType_Webcam, "cam-1").GetId();
			uint image = Add(scene, OverlayType.OverlayType_Image).GetId();
			Assert.Equal(new[] { game, webcam, image }, new[] { IdAt(scene, 0), IdAt(scene, 1), IdAt(scene, 2) });

			scene.MoveOverlayOneTowardsFront(webcam);
			Assert.Equal(new[] { game, image, webcam }, new[] { IdAt(scene, 0), IdAt(scene, 1), IdAt(scene, 2) });
			scene.MoveOverlayOneTowardsBack(image);
			Assert.Equal(game, IdAt(scene, 0));

			Assert.True(scene.ContainsWebcam() && scene.ContainsWebcam("cam-1") && scene.ContainsWebcamOverlay(webcam));
			Assert.Equal("cam-1", scene.GetWebcamIDForOverlayID(webcam));
			scene.Remove(webcam);
			Assert.False(scene.ContainsWebcam());
			Assert.False(scene.ContainsOverlay(webcam));
			Assert.Equal(2u, scene.GetCount());
		}
	}
}
