/*
 * A header control shows a bold title beside an icon, with a hint label below, and can collapse to
 * a one-pixel strip. The constructor builds the child controls, gives the title a bold copy of the
 * control's font, and then calls SetState(true, false), so the header starts expanded at 70
 * pixels. Text and Image read and write the title label and the icon directly. State returns the
 * flag that SetState last stored, and SetState raises StateChanged whenever a handler is attached.
 */
using System;
using System.ComponentModel;

using System.Windows.Forms;
using System.Drawing;


namespace WindowsClient.Presentation.Views
{
    public class HeaderBase : ViewBase
    {
        private System.ComponentModel.IContainer components;

        // Standard windows controls
        protected Panel HeaderPanel;
        protected PictureBox TitleIcon;
        protected Label TitleLabel;
        protected Label Hint;

        // Internal state (visible or not ?)
        private bool myState;

        // Event 
        public event EventHandler StateChanged;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Positions the icon at (10,10), puts the title to its right and stretched to the right
        /// edge, and places a panel at y=32 with Hint filling it. The control's own height of 70 is
        /// the same value SetState uses when it expands the header.
        /// </summary>
        private void InitializeComponent()
        {
            this.TitleIcon = new System.Windows.Forms.PictureBox();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.HeaderPanel = new System.Windows.Forms.Panel();
            this.Hint = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.TitleIcon)).BeginInit();
            this.HeaderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TitleIcon
            // 
            this.TitleIcon.Location = new System.Drawing.Point(10, 10);
            this.TitleIcon.Name = "TitleIcon";
            this.TitleIcon.Size = new System.Drawing.Size(16, 16);
            this.TitleIcon.TabIndex = 0;
            this.TitleIcon.TabStop = false;
            // 
            // TitleLabel
            // 
            this.TitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TitleLabel.Location = new System.Drawing.Point(36, 10);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(348, 16);
            this.TitleLabel.TabIndex = 1;
            this.TitleLabel.Text = "Header Text";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.HeaderPanel.Controls.Add(this.Hint);
            this.HeaderPanel.Location = new System.Drawing.Point(10, 32);
            this.HeaderPanel.Name = "HeaderPanel";
            this.HeaderPanel.Size = new System.Drawing.Size(380, 28);
            this.HeaderPanel.TabIndex = 2;
            // 
            // Hint
            // 
            this.Hint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Hint.Location = new System.Drawing.Point(0, 0);
            this.Hint.Name = "Hint";
            this.Hint.Size = new System.Drawing.Size(380, 28);
            this.Hint.TabIndex = 0;
            this.Hint.Text = " ";
            this.Hint.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // HeaderBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.HeaderPanel);
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.TitleIcon);
            this.Name = "HeaderBase";
            this.Size = new System.Drawing.Size(400, 70);
            this.Load += new System.EventHandler(this.HeaderBase_Load);
            this.Resize += new System.EventHandler(this.HeaderBase_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.TitleIcon)).EndInit();
            this.HeaderPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        
        #region Component Initialization

        // Constructor - Initialize the components
        public HeaderBase()
        {
            // Initialize the user interface
            InitializeComponent();

            // Set the titlebar font to the same as the bottom part , with extra style Bold
            TitleLabel.Font = new Font(this.Font, System.Drawing.FontStyle.Bold);

            // Set the initial state
            SetState( true, false );
        }

        // Property to manage our text string (exclusively via the titlebar)
        [Browsable(true)]
        [DefaultValue("Header Text")]
        public override string Text
        {
            // Text lives only on the title label, so the designer default must match the label's
            // initial "Header Text".
            get
            {
                // The title label holds the only copy of the text, so setting Text changes the
                // label and nothing else.
                return TitleLabel.Text;
            }
            set
            {
                TitleLabel.Text = value;
            }
        }

        // Property to manage our titlebar icon
        [Editor("System.Drawing.Design.ImageEditor, System.Drawing.Design", typeof(System.Drawing.Design.UITypeEditor))]
        public Image Image
        {
            get
            {
                return TitleIcon.Image;
            }
            set
            {
                TitleIcon.Image = value;
            }
        }

        // Property telling whether the header contents are shown
        [Browsable(true)]
        [DefaultValue(true)]
        public bool State
        {
            get
            {
                return myState;
            }
        }

        // Method to switch external state 
        private void SetState(bool state, bool notifyParent)
        {
            // The flag is stored first, so StateChanged handlers reading State see the new value.
            myState = state;

            if (state)
            {
                TitleLabel.Visible = true;
                TitleIcon.Visible = true;
                HeaderPanel.Visible = true;
                this.Height = 70;
            }
            else
            {
                TitleLabel.Visible = false;
                TitleIcon.Visible = false;
                HeaderPanel.Visible = false;
                // Setting the height to 1 hides all content but still leaves a visible strip.
                this.Height = 1;
            }

            // notify my parent 
            if (StateChanged != null)
                StateChanged(this, new EventArgs());
        }

        #endregion

        #region Event Hooks

        // Called when the control has been loaded
        private void HeaderBase_Load(object sender, EventArgs e)
        {

        }

        // Handles the Resize event
        private void HeaderBase_Resize(object sender, EventArgs e)
        {
            
        }
        #endregion
    }
}
