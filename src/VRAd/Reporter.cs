using UnityEngine;
using System.Collections.Generic;

namespace VRAd {
    public class Reporter {
        private string reportURL;
        private List<Report> reports = new List<Report>();

        public Reporter(string reportURL) => this.reportURL = reportURL;

        public void SaveReport(Report report) {
            reports.Add(report);
        }

        public void SubmitReport () {
            foreach (var report in reports) {
                Honeycomb.SubmitViewReport(reportURL, report);
            }

            reports.Clear();
        }
    }
}
