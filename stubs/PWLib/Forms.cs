// Replaces the maker's PWLib library, which cannot be had: only the members PiggybackControl calls.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using NLog;
using NLog.Config;
using NLog.Targets;
using PWLibForms;
using PWLibForms.Forms;

namespace PWLib
{
    public static class Notification
    {
        static readonly Logger _log = LogManager.GetLogger("Notification");

        /// <summary>
        /// Logs the message and shows it in the notification window the program made.
        /// </summary>
        public static void Error(string message)
        {
            _log.Error(message);
            Forms.NotificationForm.Current?.AddMessage(message);
        }
    }
}

namespace PWLib.Forms
{
    /// <summary>
    /// A window that its close button hides, so that it can be shown again.
    /// </summary>
    public class ToolWindow : Form
    {
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }

    /// <summary>
    /// Lists the messages given to Notification.Error and shows itself for each.
    /// </summary>
    public class NotificationForm : ToolWindow
    {
        readonly ListBox _messages = new ListBox { Dock = DockStyle.Fill };

        internal static NotificationForm Current { get; private set; }

        public NotificationForm()
        {
            Text = "Notifications";
            ClientSize = new Size(500, 200);
            Controls.Add(_messages);
            Current = this;
        }

        internal void AddMessage(string message)
        {
            _messages.Items.Add($"{DateTime.Now:HH:mm:ss} {message}");
            Show();
        }
    }

    /// <summary>
    /// Shows every log line written after it was made.
    /// </summary>
    public class NLogForm : ToolWindow
    {
        readonly TextBox _lines = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, WordWrap = false, ScrollBars = ScrollBars.Both };

        public NLogForm()
        {
            Text = "Log";
            ClientSize = new Size(700, 400);
            Controls.Add(_lines);

            var config = LogManager.Configuration ?? new LoggingConfiguration();
            config.AddRuleForAllLevels(new MethodCallTarget("NLogForm", (e, args) =>
                Append($"{e.TimeStamp:HH:mm:ss.fff} {e.Level} {e.LoggerName}: {e.FormattedMessage}")));
            LogManager.Configuration = config;
        }

        void Append(string line)
        {
            if (InvokeRequired)
                BeginInvoke((Action)(() => Append(line)));
            else
                _lines.AppendText(line + Environment.NewLine);
        }
    }

    /// <summary>
    /// A modal prompt for one line of text.
    /// </summary>
    public class InputPromptDialog : ThemedMessageBox
    {
        readonly TextBox _input = new TextBox { Dock = DockStyle.Top };

        InputPromptDialog(string prompt, string value) : base(true)
        {
            Caption = Message = prompt;
            _input.Text = value;
            Controls.Add(_input);
            _input.BringToFront();
            WinFormsThemer.ApplyTheme(_input);
            AddButton("OK", DialogResult.OK);
            AddCancelButton();
        }

        /// <summary>
        /// The text entered, or null on Cancel.
        /// </summary>
        public static string GetSingleInput(string prompt, string defaultValue)
        {
            using (var dialog = new InputPromptDialog(prompt, defaultValue))
                return dialog.ShowDialog() == DialogResult.OK ? dialog._input.Text : null;
        }

        /// <summary>
        /// True, with the value set, only on OK with a whole number; otherwise the value is kept.
        /// </summary>
        public static bool PopulateSingleInput(string prompt, ref int value)
        {
            var text = GetSingleInput(prompt, value.ToString(CultureInfo.InvariantCulture));
            if (text == null || !int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var parsed))
                return false;
            value = parsed;
            return true;
        }
    }
}

namespace PWLibForms.Forms
{
    /// <summary>
    /// A modal message box with the buttons its caller adds.
    /// </summary>
    public class ThemedMessageBox : Form
    {
        readonly Label _message = new Label { Dock = DockStyle.Top, Height = 60, Padding = new Padding(8) };
        readonly FlowLayoutPanel _buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };

        public ThemedMessageBox(bool topMost)
        {
            TopMost = topMost;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 120);
            Controls.Add(_message);
            Controls.Add(_buttons);
            WinFormsThemer.ApplyTheme(this);
        }

        public string Message { get { return _message.Text; } set { _message.Text = value; } }

        public string Caption { get { return Text; } set { Text = value; } }

        public void AddButton(string text, DialogResult result)
        {
            var button = new Button { Text = text, DialogResult = result, AutoSize = true };
            WinFormsThemer.ApplyTheme(button);
            _buttons.Controls.Add(button);
            if (result == DialogResult.Cancel)
                CancelButton = button;
            else if (AcceptButton == null)
                AcceptButton = button;
        }

        public void AddCancelButton()
        {
            AddButton("Cancel", DialogResult.Cancel);
        }

        public static void ShowError(string message, string caption)
        {
            using (var box = new ThemedMessageBox(true) { Message = message, Caption = caption })
            {
                box.AddButton("OK", DialogResult.OK);
                box.ShowDialog();
            }
        }
    }
}
