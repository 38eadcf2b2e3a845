/*
 * Event arguments that carry one Report, set at construction and exposed read-only.
 */
using System;

namespace MsnpClient.Views.Report
{
    public class ReportEventArgs : EventArgs
    {
        private Report myReport;
        
        public ReportEventArgs(Report report)
        {
            this.myReport = report;
        }

        public Report Report
        {
            get { return this.myReport; }
        }
    }
}
