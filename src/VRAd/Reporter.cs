/*
 * Queues Reports for one ad URL and sends them all through Honeycomb on SubmitReport, then empties
 * the queue.
 */
using UnityEngine;
using System.Collections.Generic;

namespace VRAd {
    public class Reporter {
        private string adURL;
        private List<Report> reports = new List<Report>();

        public Reporter(string adURL) => this.adURL = adURL;

        public void SaveReport(Report report) {
            reports.Add(report);
        }

        public void SubmitReport () {
            foreach (var report in reports) {
                Honeycomb.SubmitViewReport(adURL, report);
            }

            // Clearing after the loop keeps reports from being sent twice; since SubmitViewReport
            // swallows errors, a failed send is also discarded.
            reports.Clear();
        }
    }
}
