// Stands in for the full-screen ads of the ad networks' SDKs, which are not on these machines: a
// request is answered one second later, and a loaded ad is shown once. Nothing is paid or rewarded.
using UnityEngine;

public class StandInAd
{
    readonly string what;
    float readyAt = -1;

    public StandInAd(string what)
    {
        this.what = what;
    }

    /// <summary>A request while one is pending or loaded keeps that one.</summary>
    public void Load()
    {
        if (readyAt < 0) readyAt = Time.realtimeSinceStartup + 1;
        Debug.Log(what + " requested");
    }

    public bool IsLoaded() => readyAt >= 0 && Time.realtimeSinceStartup >= readyAt;

    public bool Show()
    {
        bool loaded = IsLoaded();
        Debug.Log(what + (loaded ? " shown" : " not loaded: nothing shown"));
        if (loaded) readyAt = -1;
        return loaded;
    }
}
