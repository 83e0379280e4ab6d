// Example: plays the Unity engine's part for one VRAd.AdObject, and no more. Each argument name=value
// sets that field of the AdObject, as the inspector would; then the ad is started, seen for 1.5 s, and the app quits.
using System;
using System.Threading;
using UnityEngine;
using VRAd;

// Toolkit.ViewerTransform throws unless a camera tagged MainCamera exists.
new GameObject { tag = "MainCamera" }.AddComponent<Camera>();
var ad = new GameObject();
var renderer = ad.AddComponent<Renderer>();
var adObject = ad.AddComponent<AdObject>();
foreach (var arg in args) {
    // The limit of two keeps any further '=' inside the value.
    var pair = arg.Split('=', 2);
    ((Field)typeof(AdObject).GetField(pair[0]).GetValue(adObject)).value = pair[1];
}

ad.SendMessage("Start");
var texture = renderer.material.mainTexture;
Console.WriteLine(texture == null ? "no ad shown" : "ad shown: " + texture.width + "x" + texture.height);
ad.SendMessage("OnBecameVisible");
Thread.Sleep(1500);
ad.SendMessage("OnBecameInvisible");
ad.SendMessage("OnApplicationQuit");
