/*
 * A WPF help-desk window with three independent paths. Questions typed into the chat box are
 * answered from a fixed in-memory FAQ table, and each exchange is appended to the chat history.
 * The request form is checked for empty fields, mailed as plain text over SMTP, and cleared only
 * when sending succeeds. The remaining buttons start system tools, a website and an executable at
 * a fixed path. The only shared state is the read-only faq table and the XAML controls, which the
 * handlers read and ClearForm resets.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Net.Mail;
using System.Net;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using System.ComponentModel;

namespace BrivoTo
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Maps each question text to its answer. The keys are compared in GetAIResponse both
        /// exactly and as substrings of the user's input, so changing a key's wording changes which
        /// inputs reach its answer.
        /// </summary>
        private Dictionary<string, string> faq = new Dictionary<string, string>
    {
        { "Why is my computer running slow?", "Try these steps:\n- Close unnecessary programs\n- Run a disk cleanup\n- Check for malware or viruses\n- Upgrade your RAM if possible" },
        { "How do I fix a frozen or unresponsive computer?", "Press Ctrl + Alt + Delete and open Task Manager to close unresponsive programs. If that doesn’t work, hold down the power button for 10 seconds to force a restart." },
        { "How do I restart my computer in Safe Mode?", "1. Press Windows + R, type 'msconfig', and go to the Boot tab.\n2. Check 'Safe Boot' and restart your PC." },
        { "Why does my computer keep crashing or restarting?", "Possible causes:\n- Overheating (clean dust from vents)\n- Faulty drivers (update them)\n- Malware (scan your system)\n- Failing hardware (check RAM & hard drive)" },
        { "How do I check my computer's system specs?", "Press Windows + R, type 'dxdiag', and hit Enter to see detailed specs." },
        { "How do I update Windows?", "Go to Settings > Update & Security > Windows Update and check for updates." },
        { "How do I fix a Blue Screen of Death (BSOD)?", "1. Note the error code on the blue screen.\n2. Restart your computer and check for updates.\n3. Run 'sfc /scannow' in Command Prompt.\n4. Check for overheating or failing hardware." },
        { "How do I enable the Task Manager?", "Press Ctrl + Shift + Esc or Ctrl + Alt + Delete and select Task Manager." },
        { "How do I reset my Windows password?", "If using a Microsoft account, reset it at https://account.microsoft.com/password/reset.\nFor local accounts, use a password reset disk or reset your PC." },
        { "How do I restore my PC to a previous state?", "Search 'System Restore' in the Start Menu and follow the instructions to revert to a previous restore point." },
        { "Why is my internet so slow?", "Try these steps:\n- Restart your router/modem\n- Check if other devices are also slow\n- Run a speed test\n- Move closer to the router or use an Ethernet cable" },
        { "How do I reset my network settings?", "On Windows, open Command Prompt and type:\n1. 'netsh winsock reset'\n2. 'netsh int ip reset'\n3. Restart your computer." },
        { "How do I fix 'No Internet Connection'?", "1. Restart your modem/router.\n2. Check if other devices are connected.\n3. Run 'Troubleshoot' in Windows Network settings." },
        { "Why can't I connect to WiFi?", "1. Restart your router.\n2. Forget the network and reconnect.\n3. Update your WiFi drivers.\n4. Run Network Troubleshooter." },
        { "How do I find my IP address?", "Open Command Prompt and type 'ipconfig'. Your IP address is listed under 'IPv4 Address'." },
        { "How do I uninstall a program?", "Go to Control Panel > Programs & Features, select the program, and click 'Uninstall'." },
        { "How do I fix 'Application Not Responding'?", "Press Ctrl + Shift + Esc to open Task Manager and force-close the application." },
        { "Why won't my software install?", "1. Check if your system meets the requirements.\n2. Run the installer as Administrator.\n3. Disable antivirus temporarily." },
        { "How do I update my drivers?", "Go to Device Manager, right-click the device, and select 'Update driver'." },
        { "Why do I get a 'Missing DLL' error?", "Reinstall the affected software or download the missing DLL from a trusted source." },
        { "Why is my keyboard not working?", "Try these steps:\n- Reconnect the keyboard\n- Restart your computer\n- Update keyboard drivers\n- Try another USB port" },
        { "Why is my mouse not working?", "Check if it's plugged in properly, replace the batteries (if wireless), and try a different USB port." },
        { "How do I fix a black screen on startup?", "1. Check if your monitor is turned on and connected.\n2. Restart your PC and boot into Safe Mode.\n3. Update your graphics drivers." },
        { "Why is my printer not working?", "1. Check if it's turned on and connected.\n2. Run the printer troubleshooter.\n3. Reinstall the printer drivers." },
        { "How do I check my hard drive for errors?", "Run 'chkdsk /f' in Command Prompt to scan and fix errors on your hard drive." },
        { "How do I remove a virus?", "Use Windows Defender or Malwarebytes to scan and remove malware." },
        { "How do I enable Windows Defender?", "Go to Settings > Update & Security > Windows Security and enable Virus & Threat Protection." },
        { "How do I set up a firewall?", "Go to Control Panel > Windows Defender Firewall and configure firewall settings." },
        { "How do I encrypt my files?", "Right-click the file, select 'Properties', go to the 'General' tab, click 'Advanced', and check 'Encrypt contents to secure data'." }
    };

        /// <summary>
        /// The window's controls are created by InitializeComponent, so every handler below depends
        /// on this constructor having run first.
        /// </summary>
        public MainWindow()
        {
            // Builds the XAML-defined controls, such as UserInputTextBox and ChatHistoryTextBlock,
            // and wires the click handlers named in the markup.
            InitializeComponent();
        }

        /// <summary>
        /// Handles one chat turn: it reads the trimmed question, looks up an answer and appends
        /// both to the visible history.
        /// </summary>
        private void AskAI_Click(object sender, RoutedEventArgs e)
        {
            string userInput = UserInputTextBox.Text.Trim();

            // The input is already trimmed, so this rejects only empty input. Returning here keeps
            // blank entries out of the history and leaves the lookup untouched.
            if (string.IsNullOrWhiteSpace(userInput))
            {
                MessageBox.Show("Please enter a question.", "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // The lookup runs synchronously on the UI thread, which is cheap because it scans a
            // table of only 29 entries.
            string response = GetAIResponse(userInput);

            // The history only grows: each turn adds a leading newline plus a User line and an AI
            // line, and nothing is ever trimmed or removed.
            ChatHistoryTextBlock.Text += $"\nUser: {userInput}\nAI: {response}\n";
            // The box is cleared only after the answer has been appended, so a rejected empty
            // question leaves the box as it was.
            UserInputTextBox.Clear();
        }

        /// <summary>
        /// Tries three steps in order: an exact key match, then the first key found inside the
        /// input ignoring case, then a fixed fallback message.
        /// </summary>
        private string GetAIResponse(string userInput)
        {
            // Search for an exact match in the FAQ
            if (faq.ContainsKey(userInput))
            {
                return faq[userInput];
            }

            // Search for a similar question
            var match = faq.FirstOrDefault(q => userInput.IndexOf(q.Key, StringComparison.OrdinalIgnoreCase) >= 0);

            // FirstOrDefault yields a pair with a null key and value when no key is found. Every
            // real entry has a non-null key, so equality with default means no match. Example:
            // "Help! Why is my printer not working? Thanks" contains a key, while "printer broken"
            // contains none and falls through to the fallback.
            if (!match.Equals(default(KeyValuePair<string, string>)))
            {
                return match.Value;
            }

            // If no match, return a default response
            return "I'm not sure about that issue. Please contact IT support.";
        }

        /// <summary>
        /// Shows the questions grouped by topic. Each listed line repeats a faq key, so typing one
        /// word for word takes the exact-match path in GetAIResponse.
        /// </summary>
        private void ShowQuestions_Click(object sender, RoutedEventArgs e)
        {
            // List of FAQ topics
            string faqText = "💻 General Computer Issues\n" +
                            "- Why is my computer running slow?\n" +
                            "- How do I fix a frozen or unresponsive computer?\n" +
                            "- How do I restart my computer in Safe Mode?\n" +
                            "- Why does my computer keep crashing or restarting?\n" +
                            "- How do I check my computer's system specs?\n\n" +

                            "🖥\uFE0F Windows Issues\n" +
                            "- How do I update Windows?\n" +
                            "- How do I fix a Blue Screen of Death (BSOD)?\n" +
                            "- How do I reset my Windows password?\n" +
                            "- How do I restore my PC to a previous state?\n" +
                            "- How do I enable the Task Manager?\n\n" +

                            "🌐 Internet & Network Issues\n" +
                            "- Why is my internet so slow?\n" +
                            "- How do I fix 'No Internet Connection'?\n" +
                            "- Why can't I connect to WiFi?\n" +
                            "- How do I reset my network settings?\n" +
                            "- How do I find my IP address?\n\n" +

                            "⌨\uFE0F Hardware & Peripheral Issues\n" +
                            "- Why is my printer not working?\n" +
                            "- Why is my keyboard not working?\n" +
                            "- Why is my mouse not working?\n" +
                            "- How do I check my hard drive for errors?\n" +
                            "- How do I fix a black screen on startup?\n\n" +

                            "🔧 Software & App Issues\n" +
                            "- How do I uninstall a program?\n" +
                            "- How do I fix 'Application Not Responding'?\n" +
                            "- Why won't my software install?\n" +
                            "- How do I update my drivers?\n" +
                            "- Why do I get a 'Missing DLL' error?\n\n" +

                            "🔑 Security & Privacy\n" +
                            "- How do I remove a virus?\n" +
                            "- How do I enable Windows Defender?\n" +
                            "- How do I set up a firewall?\n" +
                            "- How do I encrypt my files?";

            // Display the FAQ questions
            MessageBox.Show(faqText, "Common Questions", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// Validates the request form and mails it. The form is reset only after the mail has been
        /// sent.
        /// </summary>
        private void SubmitButton_Click(object sender, RoutedEventArgs e)
        {
            string name = NameTextBox.Text;
            string email = EmailTextBox.Text;
            string issueType = IssueTypeComboBox.Text;
            string urgency = UrgencyComboBox.Text;
            string description = DescriptionTextBox.Text;

            // Values are not trimmed, so whitespace-only input is rejected, but leading or
            // trailing spaces are kept in the mail. A ComboBox with no selection has empty Text,
            // so both combo boxes need a choice.
            if (string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(email) ||
                string.IsNullOrWhiteSpace(issueType) || string.IsNullOrWhiteSpace(urgency) ||
                string.IsNullOrWhiteSpace(description))
            {
                MessageBox.Show("Please fill in all fields.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Any exception from SendEmail skips the success message and ClearForm, so the user's
            // entries stay in place for another try.
            try
            {
                // Send email
                SendEmail(name, email, issueType, description, urgency);

                // Success messages
                MessageBox.Show("IT Request was submitted successfully!", "Success", MessageBoxButton.OK, MessageBoxImage.Information);
                ClearForm();
            }
            catch (Exception ex)
            {
                // Only the exception's message is shown, and the dialog stays on the UI thread
                // that called Send.
                MessageBox.Show($"Failed to send request: {ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Builds and sends one plain-text message. The sender and the recipient are the same
        /// mailbox, and the requester's address appears only inside the body.
        /// </summary>
        private void SendEmail(string name, string email, string issueType, string description, string urgency)
        {
            MailMessage mail = new MailMessage();
            mail.From = new MailAddress("helpdesk@mail.example");
            mail.To.Add("helpdesk@mail.example");
            mail.Subject = "New Priroto HelpDesk Submission";
            // One "Label: value" line per field, separated by \n. For example, the name line reads
            // "Name: value" with the typed text after the colon.
            mail.Body = $"Name: {name}\nEmail: {email}\nIssue Type: {issueType}\nUrgency: {urgency}\nDescription: {description}";

            // On port 587, EnableSsl makes SmtpClient upgrade the connection with STARTTLS before
            // authenticating.
            // The app password is read from App.config (BrivoTo.exe.config), not built in.
            // Both objects are disposed, which closes the connection, whether Send succeeds or not.
            using (mail)
            using (SmtpClient smtp = new SmtpClient("smtp.gmail.com", 587)
            {
                Credentials = new NetworkCredential("helpdesk@mail.example", ConfigurationManager.AppSettings["SmtpPassword"]),
                EnableSsl = true
            })
            {
                // Send blocks the UI thread until the server accepts the message or fails.
                // Failures propagate to the catch in SubmitButton_Click after both objects have
                // been disposed.
                smtp.Send(mail);
            }
        }

        /// <summary>
        /// Resets the request form after a successful submit and leaves the chat history untouched.
        /// </summary>
        private void ClearForm()
        {
            NameTextBox.Clear();
            EmailTextBox.Clear();
            DescriptionTextBox.Clear();
            // Index -1 removes the selection, which makes the combo box's Text empty again. The
            // next submit therefore fails validation until an item is chosen.
            IssueTypeComboBox.SelectedIndex = -1;
            UrgencyComboBox.SelectedIndex = -1;
        }

        private void OpenTaskManager_Click(object sender, EventArgs e)
        {
            // The bare name is resolved through the system's search path, and the call returns
            // without waiting for the started process.
            Process.Start("taskmgr");
        }

        private void OpenControlPanel_Click(object sender, EventArgs e)
        {
            // Starts Control Panel by its executable name, resolved the same way as taskmgr.
            Process.Start("control");
        }

        private void OpenWebsite_Click(object sender, EventArgs e)
        {
            // A URL is not an executable, so UseShellExecute hands it to the shell, which opens it
            // with the default handler for https links.
            Process.Start(new ProcessStartInfo("https://helpdesk-site.example") { UseShellExecute = true });
        }

        private void StartAnyDesk_Click(object sender, EventArgs e)
        {
            // The path is fixed. If nothing is installed there, Process.Start throws
            // Win32Exception, which is shown instead of ending the program.
            try
            {
                Process.Start(@"C:\Program Files (x86)\AnyDesk\AnyDesk.exe");
            }
            catch (Win32Exception ex)
            {
                MessageBox.Show($"Failed to start AnyDesk: {ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
