/*
 * Holds one view measurement as integers: effectiveness as a percentage and duration in whole
 * seconds.
 */
using UnityEngine;

namespace VRAd {
    public struct Report {
        public int viewEffectiveness;
        public int viewDuration;
        public Report (int viewEffectiveness, int viewDuration) {
            this.viewEffectiveness = viewEffectiveness;
            this.viewDuration = viewDuration;
        }

        /// <summary>
        /// Truncates toward zero: 0.876 and 3.9 become 87 and 3.
        /// </summary>
        public Report (float viewEffectiveness, float viewDuration) {
            this.viewEffectiveness = (int)(viewEffectiveness * 100f);
            this.viewDuration = (int)viewDuration;
        }
    }
}
