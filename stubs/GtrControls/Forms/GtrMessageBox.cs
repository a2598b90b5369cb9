// Stand-in for the maker's GtrControls library (not served anywhere): written from the program's calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GtrControls.Controls.Utils;

namespace GtrControls.Forms
{
    /// <summary>A modal, self-drawn message box with Chinese button texts.</summary>
    public static class GtrMessageBox
    {
        /// <summary>
        /// Shows the box (centred on the owner, or on the screen when owner is null) and returns the
        /// result of the button pressed. Enter presses the first button, Esc the Cancel/No one.
        /// </summary>
        public static DialogResult ShowDialogResult(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            if (owner is Control control && !control.IsDisposed && control.IsHandleCreated && control.InvokeRequired)
                return (DialogResult)control.Invoke(new Func<DialogResult>(() => ShowDialogResult(owner, text, caption, buttons)));
            using (var form = new MessageForm(text ?? "", caption ?? "", buttons))
            {
                form.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                return form.ShowDialog(owner);
            }
        }

        private sealed class MessageForm : Form
        {
            private static readonly Color ThemeColor = Color.FromArgb(69, 108, 149);
            private const int TitleHeight = 36, ButtonWidth = 88, ButtonHeight = 32;

            public MessageForm(string text, string caption, MessageBoxButtons buttons)
            {
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                BackColor = Color.White;
                Font = ControlHelper.CreateFont(10.5f);
                Text = caption;

                var choices = Choices(buttons);
                var textSize = TextRenderer.MeasureText(text, Font, new Size(440, 0), TextFormatFlags.WordBreak);
                var width = Math.Max(320, Math.Max(textSize.Width + 60, choices.Count * (ButtonWidth + 10) + 30));
                var height = TitleHeight + 24 + textSize.Height + 24 + ButtonHeight + 16;
                ClientSize = new Size(width, height);

                var title = new Label
                {
                    Text = caption, ForeColor = Color.White, BackColor = ThemeColor, TextAlign = ContentAlignment.MiddleLeft,
                    Padding = new Padding(10, 0, 0, 0), Font = ControlHelper.CreateFont(11f, FontStyle.Bold),
                    Bounds = new Rectangle(0, 0, width, TitleHeight)
                };
                title.MouseDown += (s, e) => { if (e.Button == MouseButtons.Left) ControlHelper.MoveWindow(Handle); };
                var message = new Label { Text = text, Bounds = new Rectangle(30, TitleHeight + 24, width - 60, textSize.Height), ForeColor = Color.FromArgb(51, 51, 51) };
                Controls.Add(title);
                Controls.Add(message);

                var x = width - 15 - choices.Count * (ButtonWidth + 10) + 10;
                foreach (var choice in choices)
                {
                    var button = new Button
                    {
                        Text = choice.Key, DialogResult = choice.Value, FlatStyle = FlatStyle.Flat, BackColor = ThemeColor,
                        ForeColor = Color.White, Bounds = new Rectangle(x, height - 16 - ButtonHeight, ButtonWidth, ButtonHeight)
                    };
                    button.FlatAppearance.BorderSize = 0;
                    Controls.Add(button);
                    if (AcceptButton == null) AcceptButton = button;
                    x += ButtonWidth + 10;
                }
                var results = choices.Select(c => c.Value).ToList();
                var cancel = new[] { DialogResult.Cancel, DialogResult.No, DialogResult.Abort }.FirstOrDefault(results.Contains);
                CancelButton = Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == cancel)
                               ?? (results.Count == 1 ? (IButtonControl)AcceptButton : null);
                ActiveControl = (Control)AcceptButton;
            }

            private static List<KeyValuePair<string, DialogResult>> Choices(MessageBoxButtons buttons)
            {
                var list = new List<KeyValuePair<string, DialogResult>>();
                void Add(string text, DialogResult result) => list.Add(new KeyValuePair<string, DialogResult>(text, result));
                switch (buttons)
                {
                    case MessageBoxButtons.OKCancel: Add("确定", DialogResult.OK); Add("取消", DialogResult.Cancel); break;
                    case MessageBoxButtons.YesNo: Add("是", DialogResult.Yes); Add("否", DialogResult.No); break;
                    case MessageBoxButtons.YesNoCancel: Add("是", DialogResult.Yes); Add("否", DialogResult.No); Add("取消", DialogResult.Cancel); break;
                    case MessageBoxButtons.RetryCancel: Add("重试", DialogResult.Retry); Add("取消", DialogResult.Cancel); break;
                    case MessageBoxButtons.AbortRetryIgnore: Add("中止", DialogResult.Abort); Add("重试", DialogResult.Retry); Add("忽略", DialogResult.Ignore); break;
                    default: Add("确定", DialogResult.OK); break;
                }
                return list;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                using (var pen = new Pen(ThemeColor)) e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
