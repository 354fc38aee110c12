using Obvoto.BaseClasses;
using Obvoto.BaseClasses.COM;
using Obvoto.VideoCapture;
using System;

namespace GameCapture
{
    /// <summary>
    /// This class wraps a custom Media Foundation video presenter together with a D3D image that can be easily consumed via C#/WPF.
    /// The goal of this source is to create a re-usable video presenter that can be independent of the live vs review code paths.
    /// </summary>
    public class OverlayPresenter
    {
        #region Member Variables

        // Custom MF Video Presenter settings
        private VideoCapture_Format m_format;
        private Boolean m_isStarted = false;

        private String m_name = "";
        private String m_id = "";
        private ObvotoCustomPresenter m_customPresenter = null;
        private System.Windows.Interop.D3DImage m_d3dImage = null;
        /// <summary>
        /// This rectangle is built as width, height, x, y, giving full size at the origin. In
        /// normalized form that is left 0, top 0, right 1, bottom 1, which means no cropping.
        /// </summary>
        private EGCRect m_cropping = new EGCRect(1.0, 1.0, 0.0, 0.0);
        private bool m_livePreviewEnabled = false;
        private StringDelegate m_webcamStartedDelegate = null;

        #endregion

        #region Properties

        public ObvotoCustomPresenter InternalCustomPresenter { get => m_customPresenter; set => m_customPresenter = value; }
        public String Name { get => m_name; }
        public String Id { get => m_id; }
        public IMFVideoPresenter CustomPresenterInterface { get { return m_customPresenter == null ? null : m_customPresenter.Interface; } }
        public System.Windows.Interop.D3DImage D3DImage { get => m_d3dImage; }

        /// <summary>
        /// Video format used by the presenter
        /// </summary>
        public VideoCapture_Format Format
        {
            get
            {
                return m_format;
            }
            set
            {
                m_format = value;
            }
        }

        public Boolean IsStarted { get => m_isStarted; set => m_isStarted = value; }

        public bool LivePreviewEnabled
        {
            get
            {
                return m_livePreviewEnabled;
            }
            set
            {
                // The image is attached only on a real change. Before Initialize, the flag is only
                // recorded, and Initialize applies it.
                if (m_livePreviewEnabled != value)
                {
                    m_livePreviewEnabled = value;

                    if (m_customPresenter != null)
                    {
                        if (m_livePreviewEnabled)
                            m_customPresenter.AttachD3DImage(m_d3dImage);
                        else
                            m_customPresenter.AttachD3DImage(null);
                    }
                }
            }
        }

        public bool UseEffects
        {
            set
            {
                if (m_customPresenter == null)
                    return;

                m_customPresenter.UseEffects = value;
            }
            get
            {
                if (m_customPresenter == null)
                    return false;

                return m_customPresenter.UseEffects;
            }
        }

        public ShaderParameters Effectparamters
        {
            set
            {
                if (m_customPresenter == null)
                    return;

                m_customPresenter.CKParameters = value;
            }
            get
            {
                // Without a presenter, a fresh default instance is returned each time, so changes
                // made to it are lost.
                if (m_customPresenter == null)
                    return new ShaderParameters();

                return m_customPresenter.CKParameters;
            }
        }

        public EGCRect Cropping
        {
            get
            {
                return m_cropping;
            }
            set
            {
                // Unchanged values are skipped. A rectangle set before Initialize is only
                // stored, and Initialize applies it.
                if (!m_cropping.IsEqual(value))
                {
                    m_cropping = value;

                    if (m_customPresenter != null)
                    {
                        // Converts the origin and size to edges. Origin (0.1, 0.2) with size (0.5,
                        // 0.5) gives left 0.1, top 0.2, right 0.6, bottom 0.7.
                        m_customPresenter.CroppingRect = new MFVideoNormalizedRect
                        {
                            left = (float)m_cropping.origin.x,
                            top = (float)m_cropping.origin.y,
                            right = (float)(m_cropping.origin.x + m_cropping.size.width),
                            bottom = (float)(m_cropping.origin.y + m_cropping.size.height)
                        };
                    }
                }
            }
        }

        public StringDelegate WebcamStartedDelegate { get => m_webcamStartedDelegate; set => m_webcamStartedDelegate = value; }

        #endregion

        #region Constructor / Destructor / Init

        public OverlayPresenter(String name, String id)
        {
            m_name = name;
            m_id = id;
        }

        /// <summary>
        /// Returns false when the presenter fails to initialize. In that case no D3D image is
        /// created and m_customPresenter keeps the uninitialized presenter.
        /// </summary>
        public Boolean Initialize()
        {
            m_customPresenter = new ObvotoCustomPresenter();
            if (m_customPresenter != null)
            {
                if (m_customPresenter.InitializePresenter())
                {
                    // At this point we have a customized Presenter. Now we need to create a D3D image that can be used with the WPF
                    // D3DImageSource we define in the XAML. This should only be done once, here specifically
                    m_d3dImage = new System.Windows.Interop.D3DImage();

                    // Applies a LivePreviewEnabled value that was set before initialization.
                    if (m_livePreviewEnabled)
                        m_customPresenter.AttachD3DImage(m_d3dImage);

                    // Applies a Cropping value that was set before initialization.
                    m_customPresenter.CroppingRect = new MFVideoNormalizedRect
                    {
                        left = (float)m_cropping.origin.x,
                        top = (float)m_cropping.origin.y,
                        right = (float)(m_cropping.origin.x + m_cropping.size.width),
                        bottom = (float)(m_cropping.origin.y + m_cropping.size.height)
                    };
                }
                else
                    return false;
            }
            else
                return false;

            return true;
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            if (m_customPresenter != null)
            {
                // The image is detached before disposal so the presenter stops writing to it.
                m_customPresenter.AttachD3DImage(null);
                m_customPresenter.Dispose();
                m_customPresenter = null;
            }
            m_d3dImage = null;
        }

        #endregion
    }
}
