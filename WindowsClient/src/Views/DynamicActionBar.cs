/*
 * Builds the button list at run time. AddAction appends a 68x20 button every 75 pixels, optionally
 * registering a two-way alternate pair, and ResizeButtons then lays all buttons out again from
 * their text widths.
 */
namespace WindowsClient.Presentation.Views
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class DynamicActionBar : ActionBarBase
    {

        public DynamicActionBar(): base()
        {

        }

        public void ResizeButtons()
        {
            int i = 0;
            // First pass turns on AutoSize so each button takes a width from its text before the
            // widths are read below.
            for (; i < this.ActionPanel.Controls.Count; i++)
            {
                ((Button)this.ActionPanel.Controls[i]).AutoSize = true;
            }

            int x = 0;
            for (int j = 0; j < this.ActionPanel.Controls.Count; j++)
            {
                Button itemToChange = ((Button)this.ActionPanel.Controls[j]);
                itemToChange.UseVisualStyleBackColor = true;
                // Widths under 68 are raised to 68, and each button starts 7 pixels after the
                // previous one: widths 50 and 90 give x=0 width 68, then x=75 width 90, and the
                // next starts at 172.
                int itemWith = itemToChange.Width > 68 ? itemToChange.Width : 68;
                itemToChange.AutoSize = false;
                itemToChange.Size = new Size(itemWith, 20);
                itemToChange.Location = new Point(x, 0);
                x = x + itemWith + 7;
                itemToChange.TabIndex = j;
            }
        }

        public void AddAction(string actionName, string label, string alternateAction, string alternateLabel)
        {
            // Both directions are registered, so OnAction can switch the button back and forth;
            // only the first action gets a button.
            alternateActions.Add(new string[] { actionName, alternateAction, alternateLabel });
            alternateActions.Add(new string[] { alternateAction, actionName, label });
            this.AddAction(actionName, label);
        }

        public void AddAction(string actionName, string label)
        {
            Button actionButton = new Button();
            actionButton.Name = actionName;
            actionButton.Text = label;
            actionButton.Click += new EventHandler(this.actionButton_Click);
            int i = this.ActionPanel.Controls.Count;
            // 75 is the 68-pixel width plus the 7-pixel gap that ResizeButtons also uses.
            int newX = i * 75;

            actionButton.Location = new Point(newX, 0);
            actionButton.Size = new Size(68, 20);
            this.ActionPanel.Controls.Add(actionButton);
        }


        protected void RemoveAction(string actionName)
        {
            var controls = ActionPanel.Controls.Find(actionName, false);
            // Removes every direct child with that name.
            Array.ForEach(controls, c => ActionPanel.Controls.Remove(c));
        }

        public void Configure()
        {
            LocalizationProvider.Configure(this);
            // Runs last so widths are measured from the texts the buttons have at that point.
            ResizeButtons();
        }
    }
}
