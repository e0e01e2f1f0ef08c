/*
 * Shows a modal text prompt styled with the parent form's colours and returns the typed text, or
 * an empty string if it is not confirmed. All state sits in static fields shared by ask and the
 * button handlers, so only one prompt can be open at a time.
 */
using System.Windows.Forms;

namespace DalbeTro {
    struct textPrompt {
        private static textPromptForm myTextPromptForm;
        private static string answer;
        private static ttButton okButton;
        private static ttButton cancelButton;
   
		public static void cancel(object sender) {
			// The flag makes cancel do nothing while ask is closing and disposing the form itself.
			if(!closing) {
				closing = true;
				myTextPromptForm.textBox.Text = "";
				myTextPromptForm.Close();
			}
		}

		public static string ask(string question, string title, Form parent) {
            myTextPromptForm = new textPromptForm();
			closing = false;
            myTextPromptForm.BackColor = parent.BackColor;
            colors.setFormForeColor(myTextPromptForm, parent.ForeColor);

            cancelButton = new ttButton(myTextPromptForm.cancelButton);
            cancelButton.click += new ttButton.clickEventHandler(cancel);

            // The OK button gets a handler only on PC.
            if (common.platform.PC) {
                okButton = new ttButton(myTextPromptForm.okButton);
                okButton.click += new ttButton.clickEventHandler(OK);
            }

            myTextPromptForm.Text = title;
            myTextPromptForm.label.Text = question;
            myTextPromptForm.textBox.Text = "";            
            // Cleared here so cancelling or closing the window returns "".
            answer = "";
            myTextPromptForm.textBox.SelectionStart = 0;
            myTextPromptForm.textBox.Focus();
            myTextPromptForm.ShowDialog();

			closing = true;
            myTextPromptForm.Close();
            myTextPromptForm.Dispose();
			closing = false;
            return answer;
        }

        public static void OK(object sender) {
            // This is the only place the typed text becomes the answer.
            answer = myTextPromptForm.textBox.Text;
            myTextPromptForm.Close();
        }

		static bool closing = false;
    }
}
