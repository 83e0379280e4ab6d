/*
 * Tracks how squarely one ad object faces the same way as the viewer while it is visible, and
 * turns each visible interval into a saved report. OnVisibleRoutine, run as a coroutine, stamps
 * the start time and samples CurrentViewEffectiveness every 0.2 s, keeping the peak. OnHidden ends
 * that loop, saves a report if the interval lasted at least 0.2 s, and resets the peak and start
 * time. Submit saves the same way, restarts the clock if still visible, then sends every saved
 * report.
 */
using System;
using UnityEngine;
using System.Collections;

namespace VRAd {
    public class Ad {
        const float AdUpdateDuration = 0.2f;
        const float AcceptableDurationInSeconds = 0.2f;
        private Reporter reporter;
        
        private Transform viewerTransform;
        private Transform objectTransform;

        private float maxViewEffectiveness = 0f;
        private bool isVisible = false;
        private DateTime? visibleTime = null;

        public Ad(string adURL, Transform viewerTransform, Transform objectTransform) {
            reporter = new Reporter(adURL);
            
            this.viewerTransform = viewerTransform;
            this.objectTransform = objectTransform;
        }

        /// <summary>
        /// Forward vectors are unit length, so their distance runs from 0 (same direction) through
        /// √2 (perpendicular) to 2 (opposite). Clamping at √2 gives 1 for same direction, 0 at 90°
        /// and 0 for anything beyond.
        /// </summary>
        public float CurrentViewEffectiveness {
            get {
                var viewerForward = viewerTransform.forward;
                var objectForward = objectTransform.forward;
                var dist = Mathf.Clamp(Vector3.Distance(viewerForward, objectForward), 0f, Mathf.Sqrt(2));
                return 1f - Mathf.InverseLerp(0f, Mathf.Sqrt(2), dist);
            }
        }

        public IEnumerator OnVisibleRoutine () {
            visibleTime = DateTime.Now;
            isVisible = true;

            while (isVisible) {
                if (maxViewEffectiveness < CurrentViewEffectiveness) {
                    maxViewEffectiveness = CurrentViewEffectiveness;
                }
                
                yield return new WaitForSeconds(AdUpdateDuration);
            }
        }

        public void OnHidden () {
            isVisible = false;
            Report();
            maxViewEffectiveness = 0f;
            // isVisible was set false just above, so this always clears visibleTime.
            visibleTime = isVisible ? DateTime.Now : (DateTime?)null;
        }

        private void Report () {
            if (visibleTime == null) {
                return;
            }

            var duration = new TimeSpan(DateTime.Now.Ticks - visibleTime.Value.Ticks);            

            // Intervals under 0.2 s are dropped, e.g. 0.15 s saves nothing.
            if ((float)duration.TotalSeconds >= AcceptableDurationInSeconds) {
                var report = new Report(maxViewEffectiveness, (float)duration.TotalSeconds);
                reporter.SaveReport(report);
            }
        }

        public void Submit () {
            Report();
            maxViewEffectiveness = 0f;
            // When still visible, the clock restarts now, so the next report covers only time
            // after this submission.
            visibleTime = isVisible ? DateTime.Now : (DateTime?)null;
            reporter.SubmitReport();
        }
    }
}
