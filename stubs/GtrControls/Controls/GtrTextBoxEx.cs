// Stand-in for the maker's GtrControls library (not served anywhere): written from the program's calls.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GtrControls.Controls
{
    /// <summary>What a GtrTextBoxEx accepts.</summary>
    public enum TextInputType { NotControl, OnlyNumber }

    /// <summary>
    /// A single-line text box (an inner TextBox) in a GtrControlBase border, drawn in FocusBorderColor
    /// while focused. InputText (and Text) is the inner text; typing raises TextChanged and
    /// InputTextChanged. OnlyNumber keeps digits only. IsShowClearBtn shows a small × that clears it.
    /// </summary>
    [DefaultEvent("InputTextChanged")]
    public class GtrTextBoxEx : GtrControlBase
    {
        private readonly TextBox _box = new TextBox { BorderStyle = BorderStyle.None };
        private readonly Label _clear = new Label { Text = "×", Cursor = Cursors.Hand, TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.Gray, Visible = false };
        private Color _focusBorderColor = Color.FromArgb(0, 122, 204);
        private bool _isShowClearBtn = true;
        private bool _focused;

        /// <summary>Raised whenever InputText changes (also what a Binding on "InputText" listens to).</summary>
        public event EventHandler InputTextChanged;

        public GtrTextBoxEx()
        {
            IsShowRect = true;
            IsRadius = true;
            ConerRadius = 4;
            FillColor = Color.White;
            Size = new Size(150, 32);
            _box.TextChanged += Box_TextChanged;
            _box.KeyPress += (s, e) =>
            {
                if (InputType == TextInputType.OnlyNumber && !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
                    e.Handled = true;
            };
            _box.Enter += (s, e) => { _focused = true; Invalidate(); };
            _box.Leave += (s, e) => { _focused = false; Invalidate(); };
            _clear.Click += (s, e) => { _box.Clear(); _box.Focus(); };
            Controls.Add(_box);
            Controls.Add(_clear);
        }

        [Bindable(true)]
        public string InputText { get => _box.Text; set => _box.Text = value ?? ""; }

        public override string Text { get => _box.Text; set => _box.Text = value ?? ""; }

        [DefaultValue(TextInputType.NotControl)]
        public TextInputType InputType { get; set; }

        [DefaultValue(true)]
        public bool IsShowClearBtn { get => _isShowClearBtn; set { _isShowClearBtn = value; UpdateClearButton(); } }

        public Color FocusBorderColor { get => _focusBorderColor; set { _focusBorderColor = value; Invalidate(); } }

        public override Color FillColor
        {
            get => base.FillColor;
            set { base.FillColor = value; _box.BackColor = value.A == 255 ? value : Color.White; }
        }

        protected override Color CurrentBorderColor => _focused ? FocusBorderColor : RectColor;

        private void Box_TextChanged(object sender, EventArgs e)
        {
            if (InputType == TextInputType.OnlyNumber && _box.Text.Any(c => !char.IsDigit(c)))
            {
                var caret = _box.SelectionStart;
                _box.Text = new string(_box.Text.Where(char.IsDigit).ToArray());
                _box.SelectionStart = Math.Min(caret, _box.Text.Length);
                return; // setting Text came back here with the digits
            }
            UpdateClearButton();
            RaiseSkippingBindingErrors(() => InputTextChanged?.Invoke(this, EventArgs.Empty));
            RaiseSkippingBindingErrors(() => OnTextChanged(EventArgs.Empty));
        }

        /// <summary>
        /// A Binding with formatting enabled keeps the source unchanged when the text does not parse
        /// (e.g. an empty number box); .NET swallows that error but Mono's Binding throws it out of
        /// the change event, which would end the program. Only errors thrown inside a Binding are skipped.
        /// </summary>
        private static void RaiseSkippingBindingErrors(Action raise)
        {
            try
            {
                raise();
            }
            catch (Exception ex) when (new StackTrace(ex).GetFrames()?.Any(f => f.GetMethod()?.DeclaringType == typeof(Binding)) == true)
            {
            }
        }

        private void UpdateClearButton()
        {
            var show = IsShowClearBtn && _box.Text.Length > 0 && Enabled;
            if (_clear.Visible != show)
            {
                _clear.Visible = show;
                PerformLayout();
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            var pad = (IsShowRect ? RectWidth : 0) + (IsRadius ? Math.Min(ConerRadius, Height / 2) / 2 : 0) + 3;
            var clearWidth = _clear.Visible ? Math.Max(16, Height - 2 * pad) : 0;
            _clear.Font = Font;
            _clear.SetBounds(Width - pad - clearWidth, pad, clearWidth, Math.Max(1, Height - 2 * pad));
            _box.SetBounds(pad, (Height - _box.Height) / 2, Math.Max(1, Width - 2 * pad - clearWidth), _box.Height);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            PerformLayout();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            UpdateClearButton();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _box.Focus();
        }
    }
}
