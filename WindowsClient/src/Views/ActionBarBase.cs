/*
 * A bar of action buttons held in ActionPanel, which subclasses fill. A click or a DoAction call
 * goes through OnAction, which raises the Action event with the button's name. If the name has an
 * entry in alternateActions, OnAction then renames and relabels that button, so one button can
 * toggle between two actions. Lookups by name search ActionPanel and take the first match.
 */
using System;

namespace WindowsClient.Presentation.Views
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using WindowsClient.Presentation.Controls;

    public class ActionBarBase : CustomPanel
    {
        /// <summary>
        /// Entries are {action, alternate name, alternate label}; the first element is matched
        /// against the name of the action just raised.
        /// </summary>
        protected List<string[]> alternateActions;
        /// <summary>
        /// Set just before alternateActions.Find, because the predicate ThisIsAlternateButton can
        /// only read the name to match from this field.
        /// </summary>
        private string actionToFind;
        
        public event EventHandler<ActionEventArgs> Action;

        public ActionBarBase()
        {
            this.InitializeComponent();

            alternateActions = new List<string[]>();
        }

        private void ActionBarBase_Paint(object sender, PaintEventArgs e)
        {
        }

        private void ActionBarBase_Resize(object sender, EventArgs e)
        {
            // Pins the height to 36 whatever size layout assigns.
            this.Height = 36;
        }

        /// <summary>
        /// Ativa a execucao da ação.
        /// </summary>
        /// <param name="index"></param>
        public void EnableAction(int index)
        {
            // The index follows the order in which buttons were added to ActionPanel.
            ActionPanel.Controls[index].Enabled = true;
        }

        /// <summary>
        /// Desativa a execucao da ação.
        /// </summary>
        /// <param name="index"></param>
        public void DisableAction(int index)
        {
            ActionPanel.Controls[index].Enabled = false;
        }

        public void EnableAction(string name)
        {
            // Searches nested controls too; with no match nothing changes, and with several only
            // the first is changed.
            var arrayItem = ActionPanel.Controls.Find(name, true);
            if (arrayItem.Length > 0)
            {
                arrayItem[0].Enabled = true;
            }
        }

        public void DisableAction(string name)
        {
            var arrayItem = ActionPanel.Controls.Find(name, true);
            if (arrayItem.Length > 0)
            {
                arrayItem[0].Enabled = false;
            }
        }

        protected virtual void actionButton_Click(object sender, System.EventArgs e)
        {
                this.OnAction(new ActionEventArgs((sender as Control).Name));
        }

        protected virtual void OnAction(ActionEventArgs actionEventArgs)
        {
            // With no subscribers nothing is raised and the button is not swapped either.
            if (this.Action != null)
            {
                this.Action(this, actionEventArgs);
                this.actionToFind = actionEventArgs.ActionName;

                var resultItem = alternateActions.Find(this.ThisIsAlternateButton);

                if (resultItem != null)
                {
                    // Text is set before Name because both lookups use the old name; renaming
                    // first would make the second lookup miss. Example: after
                    // AddAction("Edit","Editar","Save","Salvar"), raising Edit turns the button
                    // into Save labelled "Salvar", and raising Save turns it back.
                    ActionPanel.Controls.Find(actionToFind, false)[0].Text = resultItem[2];
                    ActionPanel.Controls.Find(actionToFind, false)[0].Name = resultItem[1];
                }

            }
        }
        private bool ThisIsAlternateButton(string[] arrayActions)
        {

            if (arrayActions[0].ToString() == this.actionToFind)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Button names in ActionPanel order, so an index here matches EnableAction(int).
        /// </summary>
        public String[] Actions
        {
            get
            {
                String[] actionNames = new String[this.ActionPanel.Controls.Count];

                for (int i = 0; i < this.ActionPanel.Controls.Count; i++)
                {
                    actionNames[i] = this.ActionPanel.Controls[i].Name;
                }

                return actionNames;
            }
        }

        private Control FindActionButton(string actionName)
        {
            // Null or empty names return null; only direct children of ActionPanel are searched.
            if (actionName != null && !"".Equals(actionName))
            {
                Control[] ctrlArray = this.ActionPanel.Controls.Find(actionName, false);

                if (ctrlArray != null && ctrlArray.Length > 0)
                {
                    return ctrlArray[0];
                }
            }

            return null;
        }

        /// <summary>
        /// Returns false for unknown or disabled actions; otherwise it runs the same path as a
        /// click, including the alternate swap.
        /// </summary>
        public bool DoAction(string actionName)
        {
            Control actionButton = FindActionButton(actionName);
            if (actionButton != null && actionButton.Enabled)
            {
                this.OnAction(new ActionEventArgs(actionName));
                return true;
            }
            return false;
        }

        public bool IsActionEnabled(string actionName)
        {
            Control actionButton = FindActionButton(actionName);
            return actionButton != null && actionButton.Enabled;
        }

        /// <summary>
        /// Null when no button has that name.
        /// </summary>
        public string GetLabelFor(string actionName)
        {
            Control actionButton = FindActionButton(actionName);
            return actionButton != null ? actionButton.Text : null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the action buttons; the bar's padding of 8 insets it, so a 400x36 bar leaves it
        /// 384x20.
        /// </summary>
        public System.Windows.Forms.Panel ActionPanel;
        private Button CloseButton;

        private void InitializeComponent()
        {
            this.ActionPanel = new System.Windows.Forms.Panel();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ActionPanel
            // 
            this.ActionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ActionPanel.Location = new System.Drawing.Point(8, 8);
            this.ActionPanel.Name = "ActionPanel";
            this.ActionPanel.Size = new System.Drawing.Size(384, 20);
            this.ActionPanel.TabIndex = 0;
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.Location = new System.Drawing.Point(380, 4);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(16, 16);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "x";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Visible = false;
            // 
            // ActionBarBase
            // 
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.ActionPanel);
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(400, 36);
            this.UsePageBackground = true;
            this.Resize += new System.EventHandler(this.ActionBarBase_Resize);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ActionBarBase_Paint);
            this.ResumeLayout(false);

        }
    }
}
