/*
 * Resizes the control bar's layout columns as its width changes, and fills usage-event parameters
 * from the current capture settings. UpdateDisplaySizing measures the width left for the display
 * panel after the other bottom-row panels. It then switches tableLayoutPanelBottom between a
 * capped, centred layout and a stretched one, and records the choice in displayWidthLimited so the
 * styles are rewritten only when the width crosses the limit. UpdateScenesSizing centres the
 * scenes row in a similar way, but decides again on every call from the scroll panel's current
 * width. GetCustomEventParams fills a BaseParameters object from either the recording output
 * format or the streaming settings, and Dispose releases components.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using GameCapture;
using GameCapture.Controls;
using GameCapture.UsageStatistics;
using Obvoto.BaseClasses.Localization;
using static GameCapture.UsageStatistics.ApplicationInsightsEgcw;
namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureControlBar : UserControl, IDrawableControl
    {
        /// <summary>
        /// Switches tableLayoutPanelBottom between two column layouts, depending on how much width
        /// is left for tableLayoutPanelDisplay. It has no return value; its only effects are on
        /// ColumnStyles and on displayWidthLimited.
        /// </summary>
        private void UpdateDisplaySizing()
        {
            // If any of these panels is null, the method returns without touching the layout, and
            // displayWidthLimited keeps its previous value.
            if (tableLayoutPanelBottom == null) return;
            if (tableLayoutPanelPlayback == null) return;
            if (tableLayoutPanelDisplay == null) return;
            if (tableLayoutPanelCommentary == null) return;
            if (tableLayoutPanelStreaming == null) return;
            if (displayPanel == null) return;

            List<int> excludedColumns = new List<int>();
            // Collects every column index covered by displayPanel. For example, start column 1
            // with span 2 gives the excluded set {1, 2}.
            int displayPanelStartColumnIndex = tableLayoutPanelDisplay.GetColumn(displayPanel);
            int displayPanelNumColumnsSpanned = tableLayoutPanelDisplay.GetColumnSpan(displayPanel);
            for (int i = displayPanelStartColumnIndex; i < (displayPanelStartColumnIndex + displayPanelNumColumnsSpanned); ++i)
                excludedColumns.Add(i);

            int excludedPanelWidth = 0;
            // GetColumnWidths returns the pixel widths from the most recent layout, so the sum
            // reflects the panel as currently drawn.
            var columnsWidths = tableLayoutPanelDisplay.GetColumnWidths();
            for (int i = 0; i < columnsWidths.Length; i++)
            {
                // Despite its name, excludedPanelWidth sums the columns outside displayPanel's span, meaning
                // everything in tableLayoutPanelDisplay except the display panel.
                if (!excludedColumns.Contains(i))
                    excludedPanelWidth += columnsWidths[i];
            }

            int scrollablePanelWidth = 0;

                // Available width is the control width minus tableLayoutPanelPlayback, tableLayoutPanelCommentary, tableLayoutPanelStreaming and tableLayoutPanelDisplay's columns outside
                // the display panel. For example, 1600 - 200 - 300 - 100 - 100 leaves 900.
                scrollablePanelWidth = this.Width;
                scrollablePanelWidth -= tableLayoutPanelPlayback.Width;
                scrollablePanelWidth -= excludedPanelWidth;
                scrollablePanelWidth -= tableLayoutPanelCommentary.Width;
                scrollablePanelWidth -= tableLayoutPanelStreaming.Width;


            // displayWidthLimited latches which layout is applied, so the column styles change only when the width
            // crosses DISPLAY_MAXIMUM_WIDTH, not on every call while it stays on the same side.
            if (scrollablePanelWidth > GameCaptureGlobals.DISPLAY_MAXIMUM_WIDTH && displayWidthLimited == false)
            {
                // Each style change below is guarded by a range check. The change is skipped when
                // GetColumn gives a negative index, or when ColumnStyles has no entry at that
                // index.
                int columnStyleIdx = -1;

                columnStyleIdx = tableLayoutPanelBottom.GetColumn(tableLayoutPanelDisplay);
                if (columnStyleIdx >= 0 && columnStyleIdx < tableLayoutPanelBottom.ColumnStyles.Count)
                {
                    tableLayoutPanelBottom.ColumnStyles[columnStyleIdx].SizeType = SizeType.Absolute;
                    // The column holding tableLayoutPanelDisplay becomes fixed at its other columns plus
                    // DISPLAY_MAXIMUM_WIDTH, which caps the display area at that maximum. The
                    // leftover width is then split evenly between panelDisplaySpacerRight and panelDisplaySpacerLeft.
                    tableLayoutPanelBottom.ColumnStyles[columnStyleIdx].Width = excludedPanelWidth + GameCaptureGlobals.DISPLAY_MAXIMUM_WIDTH;
                }

                // The two spacers share the rest of the row as equal percentages, which centres
                // the capped display column.
                columnStyleIdx = tableLayoutPanelBottom.GetColumn(panelDisplaySpacerRight);
                if (columnStyleIdx >= 0 && columnStyleIdx < tableLayoutPanelBottom.ColumnStyles.Count)
                {
                    tableLayoutPanelBottom.ColumnStyles[columnStyleIdx].SizeType = SizeType.Percent;
                    tableLayoutPanelBottom.ColumnStyles[columnStyleIdx].Width = 50;
                }

                columnStyleIdx = tableLayoutPanelBottom.GetColumn(panelDisplaySpacerLeft);
                if (columnStyleIdx >= 0 && columnStyleIdx < tableLayoutPanelBottom.ColumnStyles.Count)
                {
                    tableLayoutPanelBottom.ColumnStyles[columnStyleIdx].SizeType = SizeType.Percent;
                    tableLayoutPanelBottom.ColumnStyles[columnStyleIdx].Width = 50;
                }

                displayWidthLimited = true;
            }
            else if (scrollablePanelWidth <= GameCaptureGlobals.DISPLAY_MAXIMUM_WIDTH && displayWidthLimited == true)
            {
                int columnStyleIdx = -1;

                columnStyleIdx = tableLayoutPanelBottom.GetColumn(tableLayoutPanelDisplay);
                if (columnStyleIdx >= 0 && columnStyleIdx < tableLayoutPanelBottom.ColumnStyles.Count)
                {
                    // The display column goes back to Percent 100, so it takes all remaining
                    // space, and both spacers shrink to 1 pixel.
                    tableLayoutPanelBottom.ColumnStyles[columnStyleIdx].SizeType = SizeType.Percent;
                    tableLayoutPanelBottom.ColumnStyles[columnStyleIdx].Width = 100;
                }

                columnStyleIdx = tableLayoutPanelBottom.GetColumn(panelDisplaySpacerRight);
                if (columnStyleIdx >= 0 && columnStyleIdx < tableLayoutPanelBottom.ColumnStyles.Count)
                {
                    tableLayoutPanelBottom.ColumnStyles[columnStyleIdx].SizeType = SizeType.Absolute;
                    tableLayoutPanelBottom.ColumnStyles[columnStyleIdx].Width = 1;
                }

                columnStyleIdx = tableLayoutPanelBottom.GetColumn(panelDisplaySpacerLeft);
                if (columnStyleIdx >= 0 && columnStyleIdx < tableLayoutPanelBottom.ColumnStyles.Count)
                {
                    tableLayoutPanelBottom.ColumnStyles[columnStyleIdx].SizeType = SizeType.Absolute;
                    tableLayoutPanelBottom.ColumnStyles[columnStyleIdx].Width = 1;
                }

                // The flag is reset here so that a later widening past the limit applies the
                // capped layout again.
                displayWidthLimited = false;
            }
        }

        /// <summary>
        /// Centres the scenes scroll panel inside tableLayoutPanelScenes when it fits, and
        /// otherwise stretches it across the row. Unlike UpdateDisplaySizing it keeps no flag, so
        /// it rewrites the column styles on every call.
        /// </summary>
        private void UpdateScenesSizing()
        {
            if (tableLayoutPanelScenes == null) return;


            // Columns spanned by scrollablePanelScenes are left out of the sum below; only the
            // other columns count as used width.
            List<int> excludedColumns = new List<int>();

            int scenesPanelStartCol = tableLayoutPanelScenes.GetColumn(scrollablePanelScenes);
            int scenesPanelNumColsSpanned = tableLayoutPanelScenes.GetColumnSpan(scrollablePanelScenes);

            for (int i = scenesPanelStartCol; i < (scenesPanelStartCol + scenesPanelNumColsSpanned); ++i)
                excludedColumns.Add(i);

            int excludedPanelWidth = 0;
            var columnsWidths = tableLayoutPanelScenes.GetColumnWidths();
            for (int i = 0; i < columnsWidths.Length; i++)
            {
                // Only positive widths are added, so a column reporting zero or less does not
                // change the total.
                if (!excludedColumns.Contains(i) && columnsWidths[i] > 0)
                    excludedPanelWidth += columnsWidths[i];
            }

            // This is the width left for the scenes panel after every other column of tableLayoutPanelScenes.
            int availableWidthForDivider = this.Width - excludedPanelWidth;


            // For example, with this.Width 1200 and 200 used by other columns, 1000 is available.
            // A 700-pixel scroll panel then takes the first branch, with each spacer getting half
            // of the remaining 300, which is 150. A 1100-pixel scroll panel takes the else branch.
            int tmpScenesPanelWidth = scrollablePanelScenes.ScrollPanel.Size.Width;
            if (availableWidthForDivider >= tmpScenesPanelWidth)
            {
                int colIndex = -1;


                colIndex = tableLayoutPanelScenes.GetColumn(scrollablePanelScenes);
                if (colIndex >= 0 && colIndex < tableLayoutPanelScenes.ColumnStyles.Count)
                {
                    tableLayoutPanelScenes.ColumnStyles[colIndex].SizeType = SizeType.Absolute;
                    // When there is room, the scenes column is pinned to its scroll panel's width
                    // and the spare space goes half to panelScenesSpacerRight and half to panelScenesSpacerLeft.
                    tableLayoutPanelScenes.ColumnStyles[colIndex].Width = scrollablePanelScenes.ScrollPanel.Size.Width;
                }

                colIndex = tableLayoutPanelScenes.GetColumn(panelScenesSpacerRight);
                if (colIndex >= 0 && colIndex < tableLayoutPanelScenes.ColumnStyles.Count)
                {
                    tableLayoutPanelScenes.ColumnStyles[colIndex].SizeType = SizeType.Percent;
                    tableLayoutPanelScenes.ColumnStyles[colIndex].Width = 50;
                }

                colIndex = tableLayoutPanelScenes.GetColumn(panelScenesSpacerLeft);
                if (colIndex >= 0 && colIndex < tableLayoutPanelScenes.ColumnStyles.Count)
                {
                    tableLayoutPanelScenes.ColumnStyles[colIndex].SizeType = SizeType.Percent;
                    tableLayoutPanelScenes.ColumnStyles[colIndex].Width = 50;
                }
            }
            else
            {
                int colIndex = -1;


                // When there is not enough room, the scenes column takes all space and panelScenesSpacerRight and panelScenesSpacerLeft
                // collapse to 1 pixel.
                colIndex = tableLayoutPanelScenes.GetColumn(scrollablePanelScenes);
                if (colIndex >= 0 && colIndex < tableLayoutPanelScenes.ColumnStyles.Count)
                {
                    tableLayoutPanelScenes.ColumnStyles[colIndex].SizeType = SizeType.Percent;
                    tableLayoutPanelScenes.ColumnStyles[colIndex].Width = 100;
                }

                colIndex = tableLayoutPanelScenes.GetColumn(panelScenesSpacerRight);
                if (colIndex >= 0 && colIndex < tableLayoutPanelScenes.ColumnStyles.Count)
                {
                    tableLayoutPanelScenes.ColumnStyles[colIndex].SizeType = SizeType.Absolute;
                    tableLayoutPanelScenes.ColumnStyles[colIndex].Width = 1;
                }

                colIndex = tableLayoutPanelScenes.GetColumn(panelScenesSpacerLeft);
                if (colIndex >= 0 && colIndex < tableLayoutPanelScenes.ColumnStyles.Count)
                {
                    tableLayoutPanelScenes.ColumnStyles[colIndex].SizeType = SizeType.Absolute;
                    tableLayoutPanelScenes.ColumnStyles[colIndex].Width = 1;
                }
            }

        }

        /// <summary>
        /// Writes the fields of the caller's eventParams in place; it returns nothing. The
        /// forStreaming flag picks whether resolution, frame rate and bitrate come from
        /// outputFormat or from the streaming bitrate setting. The remaining fields are set the
        /// same way in both cases.
        /// </summary>
        private void GetCustomEventParams(ref BaseParameters eventParams, bool forStreaming)
        {
            // The start time is the local time at the moment this call is made.
            eventParams.startTime = DateTime.Now;
            if (! forStreaming)
                    {
                        // Builds the resolution as width "x" height. For example, 1920 and 1080
                        // give "1920x1080".
                        eventParams.resolution = outputFormat.videoWidth + "x" + outputFormat.videoHeight;
                        eventParams.framerateFps = outputFormat.frameRate;
                        // The recording bitrate is the settings factor times a fixed multiplier.
                        // For example, a factor of 0.5 gives 7.0.
                        eventParams.bitrateMbps = Game.Settings.Device_VideoBitrateFactor * 14.0;                        
                    }
                    else
                    {
                        // live resolution helpers
                        int liveBitrateKbps = Game.Settings.StreamingBitrateKbps;
                        bool allowExternalLowLatency = false;
                        // GetStreamingProfile picks an encoder profile from the configured bitrate
                        // and also sets allowExternalLowLatency. Both values then feed
                        // GetStreamingFrameRate below.
                        Obvoto.VideoCapture.VideoCapture_VidEncProfile profile = Game.UiManager.SidebarCapture.GetStreamingProfile(liveBitrateKbps, out allowExternalLowLatency);
                        string liveResolution = "";
                        // Maps the five known profiles to their localized labels. Any other
                        // profile falls through to the default case and gets itemValueOther.
                        switch (profile)
                        {
                            case Obvoto.VideoCapture.VideoCapture_VidEncProfile.Profile_240:
                                liveResolution = Loc.GetString("itemValue240");
                                break;
                            case Obvoto.VideoCapture.VideoCapture_VidEncProfile.Profile_360:
                                liveResolution = Loc.GetString("itemValue360");
                                break;
                            case Obvoto.VideoCapture.VideoCapture_VidEncProfile.Profile_480:
                                liveResolution = Loc.GetString("itemValue480");
                                break;
                            case Obvoto.VideoCapture.VideoCapture_VidEncProfile.Profile_720:
                                liveResolution = Loc.GetString("itemValue720");
                                break;
                            case Obvoto.VideoCapture.VideoCapture_VidEncProfile.Profile_1080:
                                liveResolution = Loc.GetString("itemValue1080");
                                break;
                            default:
                                liveResolution = Obvoto.VideoCapture.UsageStatistics.Utils.itemValueOther;
                                break;
                        }

                        string frameRateInfoString = GetStreamingFrameRate(profile, allowExternalLowLatency);
                        double frameRateAsDouble = System.Convert.ToDouble(frameRateInfoString);

                        eventParams.resolution = liveResolution;
                        eventParams.framerateFps = frameRateAsDouble;
                        // Converts kilobits to megabits per second. For example, 3500 kbps becomes
                        // 3.5.
                        eventParams.bitrateMbps = ((double)liveBitrateKbps) / 1000.0;
                        
                    }


                    // Rounds the bitrate from either branch to one decimal place. For example,
                    // 3333 kbps gives 3.333, which rounds to 3.3.
                    eventParams.bitrateMbps = Math.Round(eventParams.bitrateMbps, 1);

                    // Live commentary is reported as on when the capture state includes Dubbing.
                    eventParams.withLiveCommentary = Game.CaptureStateManager.HasState(StateCapture.Dubbing);

                    eventParams.withWebcam = WebcamActive;
                    // The overlay count from OverlayHelper is cast to int before it is stored.
                    eventParams.numberOverlays = (int)OverlayHelper.GetNumOverlays(true);

                    // Sound capture is reported from whether the capture state includes
                    // VirtualAudio.
                    eventParams.withSoundCapture = Game.CaptureStateManager.HasState(StateCapture.VirtualAudio);
            
        }

        /// <summary>
        /// Follows the standard Dispose(bool) pattern used by the designer-generated UserControl.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is released only when the call comes from Dispose, not from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class is called in both cases so the UserControl releases its own resources
            // even when components is skipped.
            base.Dispose(disposing);
        }

    }
}
