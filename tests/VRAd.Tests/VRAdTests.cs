using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using VRAd;
using Xunit;

// The SDK keeps static state (Toolkit's ads and viewer, the stand-in's cameras, honeycomb.log).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VRAd.Tests {
    public class VRAdTests {
        // A scene as the example makes it: a main camera, and the ad's object started with these fields.
        static GameObject StartAd (string dimension, string demo_age) {
            // Deleting the log first means each test's assertions see only the lines written
            // during that test.
            File.Delete("honeycomb.log");
            new GameObject { tag = "MainCamera" }.AddComponent<Camera>();
            var ad = new GameObject();
            ad.AddComponent<Renderer>();
            var adObject = ad.AddComponent<AdObject>();
            adObject.dimension.value = dimension;
            adObject.demo_gender.value = "f";
            adObject.demo_age.value = demo_age;
            ad.SendMessage("Start");
            return ad;
        }

        [Theory]
        [InlineData("30", "gender=2 age=30")]
        [InlineData("", "gender=2 age=0")]
        public void RequestsAndShowsAnAd (string demo_age, string sent) {
            var texture = StartAd("banner_320x50", demo_age).GetComponent<Renderer>().material.mainTexture;
            Assert.Equal(320, texture.width);
            Assert.Equal(50, texture.height);
            // The test sets gender "f", which is expected to appear as gender=2, and an empty
            // demo_age is expected as age=0.
            Assert.Contains(sent, File.ReadAllText("honeycomb.log"));
        }

        [Fact]
        public void ShowsNoAdWithoutFill () {
            // No texture is expected for a 300x250 banner, so mainTexture stays as Material
            // creates it, null.
            Assert.Null(StartAd("banner_300x250", "30").GetComponent<Renderer>().material.mainTexture);
        }

        [Theory]
        [InlineData(1100, true, false)]
        [InlineData(100, false, false)]
        [InlineData(1100, true, true)]
        public void ReportsAViewLongEnoughOnce (int visibleMilliseconds, bool reported, bool quitWhileVisible) {
            var ad = StartAd("banner_320x50", "30");
            ad.SendMessage("OnBecameVisible");
            Thread.Sleep(visibleMilliseconds);
            if (quitWhileVisible) {
                ad.SendMessage("OnApplicationQuit");
            }
            ad.SendMessage("OnBecameInvisible");
            ad.SendMessage("OnApplicationQuit");
            var log = File.ReadAllText("honeycomb.log");
            Assert.Equal(reported, Regex.IsMatch(log, @"report file:///\S+/ads/320x50\.png 1 100"));
            Assert.Equal(reported ? 1 : 0, Regex.Matches(log, "report").Count);
        }

        [Fact]
        public void ViewEffectivenessFollowsTheAngle () {
            var viewer = new GameObject().transform;
            var ad = new GameObject().transform;
            var effectiveness = new Ad("url", viewer, ad);
            // With both forwards at the default (0,0,1) the value is 1. A perpendicular or an
            // opposite forward gives 0, and (0,0.6,0.8), whose cosine to the viewer's forward is
            // 0.8, gives a value in between.
            Assert.Equal(1f, effectiveness.CurrentViewEffectiveness);
            ad.forward = new Vector3(1f, 0f, 0f);
            Assert.Equal(0f, effectiveness.CurrentViewEffectiveness);
            ad.forward = new Vector3(0f, 0f, -1f);
            Assert.Equal(0f, effectiveness.CurrentViewEffectiveness);
            ad.forward = new Vector3(0f, 0.6f, 0.8f);
            Assert.InRange(effectiveness.CurrentViewEffectiveness, 0.1f, 0.9f);
        }

        [Fact]
        public void ViewerTransformNeedsAMainCamera () {
            // Assigning the viewer is expected to throw, even when the value is null.
            Assert.Throws<UnityException>(() => Toolkit.ViewerTransform = null);
            // This untags every main camera left by earlier tests, so that reading the viewer then
            // has no camera to find and must throw.
            while (Camera.main != null) {
                Camera.main.gameObject.tag = "Untagged";
            }
            Assert.Throws<UnityException>(() => Toolkit.ViewerTransform);
        }

        [Theory]
        [InlineData("he-IL", "IW")]
        [InlineData("de-DE", "DE")]
        [InlineData("", "EN")]
        public void SendsTheSystemLanguage (string culture, string isoCode) {
            // The empty name gives the invariant culture, named "Invariant Language (Invariant
            // Country)". That name matches no SystemLanguage, so the language is Unknown and the
            // expected code is EN.
            CultureInfo.CurrentUICulture = new CultureInfo(culture);
            Assert.Equal(isoCode, LanguageHelper.Get2LetterISOCodeFromSystemLanguage());
        }

        [Fact]
        public void FieldIsEscapedAndSetOnlyWithAValue () {
            // ToString gives name=value with the value form-encoded: & becomes %26 and a space
            // becomes +.
            Assert.Equal("carrier=AT%26T+Mobile", new Field("carrier", "AT&T Mobile").ToString());
            Assert.False(new Field("carrier", "").IsSet);
            Assert.True(new Field("carrier", "x").IsSet);
        }
    }
}
