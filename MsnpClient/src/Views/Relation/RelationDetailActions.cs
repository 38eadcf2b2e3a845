/*
 * Action bar derived from ActionBarBase that adds nothing beyond designer setup, which creates an
 * empty component container that Dispose releases when disposing is true.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WindowsClient.Presentation;

namespace MsnpClient.Views.Relation
{
    /// <summary>
    /// RelationDetail Action control
    /// </summary>
    public class RelationDetailActions : WindowsClient.Presentation.Views.ActionBarBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Construtor
        /// </summary>
        public RelationDetailActions() {
            // Creates the component container before any use, so Dispose has something to release.
            InitializeComponent();
        }
    }
}
