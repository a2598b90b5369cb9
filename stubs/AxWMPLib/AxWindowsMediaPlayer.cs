// Plain stand-in for the Windows Media Player COM control (AxWMPLib.AxWindowsMediaPlayer), which
// can't be had off Windows. It is a hidden control with what MainForm uses: ISupportInitialize for
// the designer, OcxState, URL and Ctlcontrols.play()/pause(). It plays nothing; it writes what it
// would do to standard output, e.g. "[media] play /path/Music\Begin.mp3".
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        public AxWindowsMediaPlayer()
        {
            Visible = false;
            Ctlcontrols = new MediaControls(this);
        }

        /// <summary>The designer's saved COM state; kept but unused, and may be null.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxHost.State OcxState { get; set; }

        /// <summary>The media to play.</summary>
        public string URL { get; set; } = string.Empty;

        /// <summary>Transport controls, as the COM control's Ctlcontrols.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MediaControls Ctlcontrols { get; }

        public void BeginInit() { }

        public void EndInit() { }

        public class MediaControls
        {
            private readonly AxWindowsMediaPlayer owner;

            internal MediaControls(AxWindowsMediaPlayer owner) { this.owner = owner; }

            public void play() => Console.WriteLine("[media] play " + owner.URL);

            public void pause() => Console.WriteLine("[media] pause " + owner.URL);
        }
    }
}
