using GameCapture.GameCaptureUI;
using Newtonsoft.Json;
using Xunit;

namespace GameCapture.Tests
{
    public class ClipExportInfoTests
    {
        // The export history decides whether a share starts a fresh export: the clip list the player
        // saved plus the export modes must match an earlier entry.
        [Fact]
        public void AnExportIsKnownOnlyWithTheSameClipListAndModes()
        {
            const string clipList = "{\"clips\":[{\"start\":0,\"end\":5000}],\"speed\":1}";
            ExportInfoList history = new ExportInfoList();
            ClipExportInfo exported = JsonConvert.DeserializeObject<ClipExportInfo>(clipList);
            exported.ExportModeMask |= ClipExportInfo.EXPORTMODE_MUTE_VOICE_OVER;
            history.Add(exported);
            history = JsonConvert.DeserializeObject<ExportInfoList>(JsonConvert.SerializeObject(history));

            ClipExportInfo again = JsonConvert.DeserializeObject<ClipExportInfo>(clipList);
            again.ExportModeMask |= ClipExportInfo.EXPORTMODE_MUTE_VOICE_OVER;
            Assert.True(history.HasExport(again));

            ClipExportInfo otherModes = JsonConvert.DeserializeObject<ClipExportInfo>(clipList);
            otherModes.ExportModeMask |= ClipExportInfo.EXPORTMODE_MUTE_SOUNDCAPTURE;
            Assert.False(history.HasExport(otherModes));

            ClipExportInfo otherCut = JsonConvert.DeserializeObject<ClipExportInfo>(clipList.Replace("5000", "6000"));
            otherCut.ExportModeMask |= ClipExportInfo.EXPORTMODE_MUTE_VOICE_OVER;
            Assert.False(history.HasExport(otherCut));
        }
    }
}
