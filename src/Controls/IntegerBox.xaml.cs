/*
 * A WPF text box that holds a decimal Value kept between MinValue and MaxValue. The value can be
 * changed by typing, by the Up, Down, PageUp and PageDown keys, by the mouse wheel while focused,
 * and by + and - when no sign is allowed. The Value setter clamps its input and rewrites Text.
 * OnTextChanged goes the other way: it parses Text back into the field, or restores the last good
 * text when parsing fails.
 */
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace WindowGrid.Controls {
	public partial class IntegerBox: TextBox {
		public IntegerBox() {
			InitializeComponent();
		}

		[DefaultValue("F0")]
		public string FormatValue { get; set; }

		[DefaultValue(int.MinValue)]
		public decimal MinValue { get; set; } = int.MinValue;

		[DefaultValue(int.MaxValue)]
		public decimal MaxValue { get; set; } = int.MaxValue;

		[DefaultValue(0)]
		public decimal Value {
			get { return _Value; }
			set {
				// Clamping comes first, so with MinValue 0 and MaxValue 10, setting 12 stores 10.
				// Text is rewritten only when the stored number actually changes.
				value = MathHelper.Clamp(value, MinValue, MaxValue);
				if (_Value != value) {
					_Value = value;
					UpdateText();
				}
			}
		}
		private decimal _Value;

		bool AllowSign {
			// A sign can be typed only when negative values are in range.
			get { return MinValue < 0; }
		}

		[DefaultValue(true)]
		public bool IsInteger { get; set; } = true;

		[DefaultValue(1)]
		public decimal StepValue { get; set; } = 1;

		void UpdateText() {
			Text = _Value.ToString();
			// Puts the caret after the rewritten number.
			SelectionStart = Text.Length;
		}

		/// <summary>
		/// Only the sign of i matters, so a wheel delta of 120 moves by a single StepValue. The
		/// change goes through Value and is therefore clamped.
		/// </summary>
		void Step(int i) {
			if (i > 0) {
				Value += StepValue;
			}
			else if (i < 0) {
				Value -= StepValue;
			}
		}

		protected override void OnPreviewKeyDown(KeyEventArgs e) {
			// Keys count as consumed by default. Only the default branch, and + and - when a sign
			// may be typed, let a key reach the text box.
			e.Handled = true;

			switch (e.Key) {
				case Key.Add:
				case Key.OemPlus:
					// When no sign can be typed, + and - act as step keys instead of inserting
					// text.
					if (!AllowSign) {
						Step(1);
					}
					else {
						e.Handled = false;
					}
					break;

				case Key.Subtract:
				case Key.OemMinus:
					if (!AllowSign) {
						Step(-1);
					}
					else {
						e.Handled = false;
					}
					break;

				case Key.Up:
				case Key.Prior:
					Step(1);
					break;

				case Key.Down:
				case Key.Next:
					Step(-1);
					break;

				default:
					e.Handled = false;
					break;
			}

			base.OnPreviewKeyDown(e);
		}

		bool IsNumberChar(char c) {
			if (!char.IsDigit(c)) {
				// A dot passes only when IsInteger is false, and + or - only when a sign is
				// allowed.
				if (c != '.' || IsInteger) {
					return AllowSign && (c == '-' || c == '+');
				}
			}

			return true;
		}

		bool TextBoxTextAllowed(string text) {
			return text.All(IsNumberChar);
		}

		protected override void OnPreviewTextInput(TextCompositionEventArgs e) {
			if (!TextBoxTextAllowed(e.Text)) {
				e.Handled = true;
			}

			base.OnPreviewTextInput(e);
		}

		protected override void OnPreviewMouseWheel(MouseWheelEventArgs e) {
			if (this.IsFocused) {
				Step(e.Delta);
				e.Handled = true;
			}

			base.OnPreviewMouseWheel(e);
		}

		protected override void OnTextChanged(TextChangedEventArgs e) {
			// When user enters invalid data, cancel the change...
			decimal x;
			if (decimal.TryParse(Text, out x)) {
				// The parsed number goes straight into the field, bypassing the setter's clamp and
				// text rewrite.
				_Value = x;
			}
			else {
				// Text such as a lone "-" or empty text fails to parse and reverts to the last
				// value. The restored text parses on re-entry, so this does not recurse further.
				UpdateText();
			}

			base.OnTextChanged(e);
		}
	}
}
