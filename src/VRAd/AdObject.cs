/*
 * A Unity component whose Start passes itself, its nine inspector fields and its GameObject to
 * Honeycomb.RequestAd. Load(adURL) runs a coroutine that downloads the URL and sets the result as
 * the Renderer's main texture. Becoming visible starts Toolkit.VisibleRoutine as a coroutine,
 * becoming invisible calls Toolkit.OnHidden, and quitting calls Toolkit.Report.
 */
using UnityEngine;
using System.Collections;

namespace VRAd {
    public class AdObject : MonoBehaviour {
        public Field comid = new Field("comid", "");
        public Field appid = new Field("appid", "");
        public Field dimension = new Field("dimension", "");
        public Field ios_adid = new Field("ios_adid", "");
        public Field google_adid = new Field("google_adid", "");
        public Field carrier = new Field("carrier", "");
        public Field carrier_code = new Field("carrier_code", "");
        public Field demo_gender = new Field("demo_gender", "");
        public Field demo_age = new Field("demo_age", "");

        void Start () {
            Honeycomb.RequestAd(this, comid, appid, dimension, ios_adid, google_adid, carrier, carrier_code, demo_gender, demo_age, gameObject);
        }

        void Load (string adURL) {
            StartCoroutine(LoadRoutine(adURL));
        }

        IEnumerator LoadRoutine (string adURL) {
            var www = new WWW(adURL);
            yield return www;
            // This needs a Renderer on the same GameObject, and it runs only after the WWW yield
            // has returned.
            GetComponent<Renderer>().material.mainTexture = www.texture;
        }

        void OnBecameVisible () {
            StartCoroutine(Toolkit.VisibleRoutine(gameObject));
        }

        void OnBecameInvisible () {
            Toolkit.OnHidden(gameObject);
        }

        void OnApplicationQuit () {
            Toolkit.Report();
        }
    }
}
