/*
 * Static registry mapping each ad-bearing GameObject to its Ad, with one viewer transform shared
 * by all. Bind must run before VisibleRoutine or OnHidden for an object, since those index the
 * dictionary directly and throw for an unbound key. Report submits every registered Ad.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace VRAd {
    public class Toolkit {
        private static Dictionary<GameObject, Ad> Ads = new Dictionary<GameObject, Ad>();

        private static Transform viewerTransform;

        public static Transform ViewerTransform {
            get {
                // Resolved lazily from Camera.main and cached; throws if no main camera exists.
                if (viewerTransform == null) {
                    var camera = Camera.main;                    
                    if (camera == null) {
                        throw new UnityException("Did not detect main camera.\nPlease set MainCamera tag or manually assign VRAd.Toolkit.ViewerTransform");
                    }
                    
                    viewerTransform = camera.transform;
                }
                
                return viewerTransform;
            }
            set {
                // Assigned before the check, so a null value stays stored and the next get falls
                // back to Camera.main.
                viewerTransform = value;

                if (viewerTransform == null) {
                    throw new UnityException("ViewerTransform was null or did not have camera");
                }
            }
        }

        public static void Bind (GameObject caller, string adImageURL) {
            // Replaces any earlier Ad for this object, so reports it saved but had not submitted
            // are no longer reached by Report.
            Ads[caller] = new Ad(adImageURL, ViewerTransform, caller.transform);
        }

        public static IEnumerator VisibleRoutine(GameObject caller) {
            // Returns the enumerator only; the caller must start it with StartCoroutine.
            return Ads[caller].OnVisibleRoutine();
        }

        public static void OnHidden (GameObject caller) {
            Ads[caller].OnHidden();
        }

        public static void Report () {
            foreach (var ad in Ads.Values) {
                ad.Submit();
            }
        }
    }
}
