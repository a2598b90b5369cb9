// Stand-in for the maker's GtrControls library (not served anywhere): written from the program's calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GtrControls.Controls.Utils;

namespace GtrControls.Forms
{
    /// <summary>
    /// A modal progress box that runs a BackgroundWorker: it starts the worker when shown, shows each
    /// ReportProgress (value on the bar, user state as the text) and closes when the worker completes.
    /// ShowDialog's result: OK when it ran through, Cancel when cancelled (e.Cancel or the Cancel
    /// button), Abort when DoWork threw.
    /// </summary>
    public class GtrProgressDialog : Form
    {
        private readonly BackgroundWorker _worker;
        private readonly ProgressBar _bar;
        private readonly Label _label;

        /// <param name="worker">The worker to run; WorkerReportsProgress is switched on.</param>
        /// <param name="style">The ProgressBar's style (Marquee ignores the reported values).</param>
        /// <param name="showCancel">Whether a Cancel (取消) button is shown; it calls CancelAsync.</param>
        public GtrProgressDialog(BackgroundWorker worker, ProgressBarStyle style, bool showCancel)
        {
            _worker = worker ?? throw new ArgumentNullException(nameof(worker));
            _worker.WorkerReportsProgress = true;
            if (showCancel) _worker.WorkerSupportsCancellation = true;

            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = Color.White;
            Font = ControlHelper.CreateFont(10.5f);
            ClientSize = new Size(420, showCancel ? 140 : 96);

            _label = new Label { Bounds = new Rectangle(20, 16, 380, 24), ForeColor = Color.FromArgb(51, 51, 51), TextAlign = ContentAlignment.MiddleLeft };
            _bar = new ProgressBar { Bounds = new Rectangle(20, 50, 380, 22), Style = style, Minimum = 0, Maximum = 100, MarqueeAnimationSpeed = 30 };
            Controls.Add(_label);
            Controls.Add(_bar);
            if (showCancel)
            {
                var cancel = new Button { Text = "取消", Bounds = new Rectangle(312, 94, 88, 32), FlatStyle = FlatStyle.Flat, BackColor = Color.FromArgb(69, 108, 149), ForeColor = Color.White };
                cancel.FlatAppearance.BorderSize = 0;
                cancel.Click += (s, e) => { if (_worker.IsBusy) _worker.CancelAsync(); else Close(); };
                Controls.Add(cancel);
            }

            _worker.ProgressChanged += Worker_ProgressChanged;
            _worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
        }

        /// <summary>Shows the dialog modally; centerOnOwner: centred on the owner (true) or on the screen (false).</summary>
        public DialogResult ShowDialog(IWin32Window owner, bool centerOnOwner)
        {
            StartPosition = centerOnOwner && owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            return ShowDialog(owner);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!_worker.IsBusy) _worker.RunWorkerAsync();
        }

        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (IsDisposed) return;
            if (_bar.Style != ProgressBarStyle.Marquee)
                _bar.Value = Math.Max(_bar.Minimum, Math.Min(_bar.Maximum, e.ProgressPercentage));
            if (e.UserState != null) _label.Text = e.UserState.ToString();
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (IsDisposed) return;
            DialogResult = e.Error != null ? DialogResult.Abort : e.Cancelled ? DialogResult.Cancel : DialogResult.OK;
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _worker.ProgressChanged -= Worker_ProgressChanged;
            _worker.RunWorkerCompleted -= Worker_RunWorkerCompleted;
            base.OnFormClosed(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(Color.FromArgb(69, 108, 149))) e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }
    }
}
