/*
 * Shows a small text panel of resource and capture statistics. While the control is visible, a
 * one-second thread-pool timer samples performance counters into fields; callers push
 * dropped-frame info and call UpdateStatistics with per-device values, which assembles the text
 * from the latest samples and sets the label. Performance counters are created lazily on timer
 * ticks, and hiding the control stops the timer and releases the processor counters.
 */
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace GameCapture.Controls
{
    public class StatisticsOverlay : UserControl
    {
        #region Private Instance Fields

        private AdvancedLabel m_label      = null;
        private System.Threading.Timer m_timer = null;
        /// <summary>
        /// Zero means the logical processor count has not been read yet; UpdateTimer fills it once.
        /// </summary>
        private int           m_numCPUs    = 0;

        // Performance counters
        private PerformanceCounter m_cpuPerformanceCounter     = null;
        /// <summary>
        /// Reads this process's "% Processor Time"; UpdateTimer stores the scaled result in
        /// m_ramPercentage.
        /// </summary>
        private PerformanceCounter m_ramPerformanceCounter     = null;
        /// <summary>
        /// Reads this process's "Private Bytes"; UpdateTimer converts it to megabytes in
        /// m_memoryMB.
        /// </summary>
        private PerformanceCounter m_memoryPerformanceCounter  = null;        

        private double                               m_cpuPercentage     = 0;
        private double                               m_ramPercentage     = 0;
        private double                               m_memoryMB          = 0;
        private VideoCapture_DroppedFramesInfo       m_droppedFramesInfo = new VideoCapture_DroppedFramesInfo();

        private System.ComponentModel.IContainer     components          = null;

        #endregion
        
        #region Constructor
        public StatisticsOverlay()
        {
            this.InitializeComponent();
            
            m_label.Text                      = "";
            // With intervalMs at zero, UpdateStatistics omits the dropped-frames line until info
            // with a positive interval arrives.
            m_droppedFramesInfo.intervalMs         = 0;
            m_droppedFramesInfo.numFramesDropped   = 0;
            m_droppedFramesInfo.percentFramesDropped = 0;
        }
        #endregion

        #region Protected Instance Methods
        /// <summary>
        /// Visibility drives sampling: becoming visible starts the timer; becoming hidden stops it
        /// and closes the two processor counters, which the next tick recreates.
        /// </summary>
        protected override void OnVisibleChanged( EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (this.Visible)
            {
                // Due time 0 fires the first sample at once, then every 1000 ms on a thread-pool
                // thread.
                m_timer = new System.Threading.Timer(new TimerCallback(this.UpdateTimer),null,0,1000);
            }
            else 
            {
                if (m_timer != null)
                {
                    m_timer.Dispose();
                    m_timer = null;
                }

                if (m_cpuPerformanceCounter != null)
                {
                    m_cpuPerformanceCounter.Close();
                    m_cpuPerformanceCounter.Dispose();
                    m_cpuPerformanceCounter = null;
                }

                if (m_ramPerformanceCounter != null)
                {
                    m_ramPerformanceCounter.Close();
                    m_ramPerformanceCounter.Dispose();
                    m_ramPerformanceCounter = null;
                }
            }
        }
        #endregion
        

        #region Public Instance Methods

        /// <summary>
        /// Builds one line per statistic from the last timer samples and the stored dropped-frame
        /// info; values is enumerated directly, so it must not be null.
        /// </summary>
        public void UpdateStatistics(List<VideoCapture_StatisticsValue> values)
        {
            string statistics = "";
            int maxNameLength = 20;
        
            // Performance counters
            statistics = this.AppendLine(statistics, "CPU", maxNameLength, m_ramPercentage, 2, "%", m_cpuPercentage, 2, "%");
                
            // Zero decimal places add no format specifier, so m_memoryMB prints in default double
            // format, with full fraction, and no second value.
            statistics = this.AppendLine( statistics, "RAM", maxNameLength, m_memoryMB, 0, "MB", 0, 0, "");

            // Dropped Frames
            statistics = this.AppendLine( statistics, "", maxNameLength, 0, 0, "", 0, 0, "");
            // A zero interval skips the line, which also keeps the division below from dividing by
            // zero.
            if (m_droppedFramesInfo.intervalMs > 0)
            {
                // Scales the dropped count to a per-second rate: 5 frames over 2000 ms gives 5 *
                // 1000 / 2000 = 2.50 fps.
                double framesDroppedPerSecond = m_droppedFramesInfo.numFramesDropped * 1000.0 / m_droppedFramesInfo.intervalMs;
                statistics = this.AppendLine( statistics, "Dropped Frames", maxNameLength, framesDroppedPerSecond, 2, "fps", m_droppedFramesInfo.percentFramesDropped, 2, "%");
            }

            // Video devices
            foreach (VideoCapture_StatisticsValue value in values)
            {
                // Video statistics
                statistics = this.AppendLine(statistics, value.name, maxNameLength, value.frameRateFps, 2, "fps", value.bitRateKbps / 1000.0, 3, "Mbps");
            }

            // Assigns only on change, so an unchanged text causes no label update.
            if (m_label.Text != statistics)
            {
                m_label.Text = statistics;
            }
        }

        /// <summary>
        /// Only stores the info; it appears in the text on the next call of the list overload.
        /// </summary>
        public void UpdateStatistics(VideoCapture_DroppedFramesInfo info)
        {
            m_droppedFramesInfo = info;
        }

        #endregion

        #region Private Instance Methods

        /// <summary>
        /// Each tick retries creating any counter still null, since creation failures are
        /// swallowed, then samples whatever counters exist; read failures keep the previous value.
        /// </summary>
        private void UpdateTimer( object state)
        {
            if (m_cpuPerformanceCounter == null)
            {
                try
                {
                    // Total processor busy time across all processors, as reported by the
                    // Processor category.
                    m_cpuPerformanceCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total", true);
                }
                catch { }
            }

            if (m_ramPerformanceCounter == null)
            {
                try
                {
                    m_ramPerformanceCounter = new PerformanceCounter( "Process", "% Processor Time", System.Diagnostics.Process.GetCurrentProcess().ProcessName, true);    
                }
                catch { }
            }
            if( null == m_memoryPerformanceCounter )
            {
                try
                {
                    m_memoryPerformanceCounter = new PerformanceCounter( "Process", "Private Bytes", System.Diagnostics.Process.GetCurrentProcess().ProcessName, true);
                }
                catch { }            
            }
            // Read once; if it returns 0 it is read again on the next tick.
            if (m_numCPUs == 0)
                m_numCPUs = SystemInfo.GetNumLogicalProcessors();
                
            if (m_cpuPerformanceCounter != null)
            {
                try
                {
                    // A rate counter's first NextValue usually returns 0, so the first tick after
                    // creation shows 0%.
                    m_cpuPercentage = m_cpuPerformanceCounter.NextValue();
                }
                catch { }
            }
            if (m_ramPerformanceCounter != null)
            {
                try
                {
                    m_ramPercentage = m_ramPerformanceCounter.NextValue();
                }
                catch { }
                // Spreads process time over all processors: 150 on 4 logical CPUs becomes 37.5,
                // keeping it within 0 to 100.
                if (m_numCPUs != 0)
                    m_ramPercentage /= m_numCPUs;
            }

            if (m_memoryPerformanceCounter != null)
            {
                try
                {
                    // Bytes to megabytes: 536870912 / 1024 / 1024 = 512.
                    m_memoryMB = m_memoryPerformanceCounter.NextValue()/1024.0/1024.0;
                }
                catch { }
            }
        }
        
        /// <summary>
        /// Builds a composite format such as "{0,-20}: {1:0.00}fps / {2:0.000}Mbps" and appends the
        /// line, separated by "\n". The second value is shown only if the first has a unit; with no
        /// unit the line holds only the padded name and colon.
        /// </summary>
        private string AppendLine(string statistics, string name, int maxNameLength, double value1, int numDecimalPlaces1, string valueUnit1, double value2, int numDecimalPlaces2, string valueUnit2)
        {
            string format = "{0,-" + maxNameLength + "}: ";
            
            if (!String.IsNullOrEmpty(valueUnit1))
            {
                format += "{1";
                
                // With zero places no specifier is added, so "{1}" uses default double formatting.
                if (numDecimalPlaces1 > 0)
                {
                    format += ":0.";
                    
                    for (int i = 0; i < numDecimalPlaces1; i++) format += "0";
                }
                
                format += "}" + String.Format("{0}", valueUnit1);
                
                if (!String.IsNullOrEmpty(valueUnit2))
                {
                    format += " / {2";
                    
                    if (numDecimalPlaces2 > 0)
                    {
                        format += ":0.";
                        
                        for (int i = 0; i < numDecimalPlaces2; i++) format += "0";
                    }
                    
                    format += "}" + String.Format("{0}", valueUnit2);
                }
            }
            
            string strippedName = name;
            // A 25-character name becomes its first 19 characters plus "…", 20 in all, so the
            // column stays aligned.
            if (strippedName.Length > maxNameLength)
            {
                strippedName = strippedName.Substring(0, maxNameLength-1);            
                strippedName += "…";
            }
            
            // Add line
            string line = "";
            
            if (!String.IsNullOrEmpty(valueUnit1))
            {
                if (!String.IsNullOrEmpty(valueUnit2))
                    line = String.Format(format, strippedName, value1, value2);
                else
                    line = String.Format(format, strippedName, value1);
            }
            else
                line = String.Format(format, strippedName);
    
            // The newline is added only between lines, so the result never starts with one.
            if (statistics.Length > 0)
            {
                statistics += "\n";
            }
    
            statistics += line;
            
            return statistics;
        }
        #endregion
        
        #region IDisposable Implementation

        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Forms Designer Support Code

        /// <summary>
        /// The control auto-sizes around the padded label but never shrinks below 200x50, and
        /// scales with DPI from a 96-DPI base.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_label = new Obvoto.BaseClasses.UI.AdvancedLabel();
            this.SuspendLayout();

            this.m_label.AutoEllipsis = true;
            this.m_label.AutoSize = true;
            this.m_label.BackColor = Color.Transparent;
            this.m_label.Font = new Font("Roboto", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            this.m_label.ForeColor = Color.FromArgb(142,142,147);
            this.m_label.ForeColorDisabled = Color.FromArgb(100,100,100);
            this.m_label.Location = new Point(0, 0);
            this.m_label.Margin = new Padding(0);
            this.m_label.Name = "m_label";
            this.m_label.Padding = new Padding(5);
            this.m_label.Size = new Size(96, 29);
            this.m_label.TabIndex = 0;
            this.m_label.Text = "label1";
            this.m_label.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.m_label.UseCompatibleTextRendering = true;

            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.FromArgb(25,26,26);
            this.Controls.Add(this.m_label);
            this.Margin = new Padding(0);
            this.MinimumSize = new Size(200, 50);
            this.Name = "StatisticsOverlay";
            this.Size = new Size(200, 50);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
