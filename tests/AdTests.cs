/*
 * Checks the ad bookkeeping and its helpers. Request, impression and click counters are kept in
 * PlayerPrefs per network, placeholder, session flag and failover flag. The queued report is built
 * from those counters, and there are two ways to reset it. The file also covers the Base64 and
 * gzip helpers, the integrated-network list and the one-shot IsFirst flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using SimpleJSON;
using Xunit;

// The ad statistics, the JSON compression, the integrated networks and IsFirst.
public class AdTests : GameTest
{
    /// <summary>
    /// Sets only the three fields the counters are keyed on. The bool passed to each save call
    /// supplies the session part of the key, so saving with true lands under SS_1.
    /// </summary>
    static AdNetwork Network(AdNetworkName name, PlaceholderName placeholder, bool isFailOver)
    {
        return new CAInterstitial { networkName = name, shownForPlaceholder = placeholder, isFailOver = isFailOver };
    }

    [Fact]
    public void QueueReportCountsTheInterstitialShownInGame()
    {
        // Pause shows its interstitial half a second after it is pressed. The report therefore
        // holds one CONSOLIADS entry under Default, with one request, one impression and no click.
        StartLevel(4);
        Play("click ObjectivesOk", "wait 0.5", "click Pause", "wait 0.5");
        JSONClass report = CAAdnetworkUtils.getQueueEventStats();
        Assert.Equal(1, report["eventStats"].Count);
        JSONNode entry = report["eventStats"][0];
        Assert.Equal((int)AdNetworkName.CONSOLIADS, entry["adID"].AsInt);
        Assert.Equal((int)PlaceholderName.Default, entry["sceneID"].AsInt);
        Assert.Equal(1, entry["request"].AsInt);
        Assert.Equal(1, entry["impression"].AsInt);
        Assert.Equal(0, entry["click"].AsInt);
    }

    [Fact]
    public void EventsAreCountedPerNetworkPlaceholderSessionAndFailover()
    {
        // Key segments follow the enum values: ADMOBINTERSTITIAL and None give 0 and 0, and
        // CONSOLIADS and Default give 4 and 1. Two requests with session true add up in one
        // SS_1_FO_1 key.
        AdNetwork failOver = Network(AdNetworkName.ADMOBINTERSTITIAL, PlaceholderName.None, true);
        CAAdnetworkUtils.saveAdNetworkRequest(failOver, true);
        CAAdnetworkUtils.saveAdNetworkRequest(failOver, true);
        CAAdnetworkUtils.saveAdNetworkClick(failOver, false);
        CAAdnetworkUtils.saveAdNetworkImpression(Network(AdNetworkName.CONSOLIADS, PlaceholderName.Default, false), true);
        Assert.Equal(2, Pref("Req_AdNetworkType_0_SceneType_0_SS_1_FO_1"));
        Assert.Equal(1, Pref("Clk_AdNetworkType_0_SceneType_0_SS_0_FO_1"));
        Assert.Equal(1, Pref("Imp_AdNetworkType_4_SceneType_1_SS_1_FO_0"));

        // Each distinct key becomes its own entry, so the three kinds of event give three entries.
        // The test fixes their order as the click, then the requests, then the impression.
        JSONNode stats = CAAdnetworkUtils.getQueueEventStats()["eventStats"];
        Assert.Equal(3, stats.Count);
        Assert.Equal(new[] { 0, 0, 0, 0, 1, 0, 1 }, Entry(stats[0]));
        Assert.Equal(new[] { 0, 0, 2, 0, 0, 1, 1 }, Entry(stats[1]));
        Assert.Equal(new[] { 4, 1, 0, 1, 0, 1, 0 }, Entry(stats[2]));
    }

    static int[] Entry(JSONNode entry)
    {
        return Array.ConvertAll(new[] { "adID", "sceneID", "request", "impression", "click", "scenesession", "failover" }, key => entry[key].AsInt);
    }

    [Fact]
    public void ResetAllClearsEveryCounter()
    {
        // MYTARGETBANNERAD maps to 48. After the full reset, even the pref behind this first save
        // reads 0.
        CAAdnetworkUtils.saveAdNetworkRequest(Network(AdNetworkName.MYTARGETBANNERAD, PlaceholderName.Default, true), false);
        CAAdnetworkUtils.saveAdNetworkClick(Network(AdNetworkName.CONSOLIADS, PlaceholderName.None, false), true);
        CAAdnetworkUtils.resetAllQueueEventStats();
        Assert.Equal(0, CAAdnetworkUtils.getQueueEventStats()["eventStats"].Count);
        Assert.Equal(0, Pref("Req_AdNetworkType_48_SceneType_1_SS_0_FO_1"));
    }

    [Fact]
    public void ResetByAReportKeepsTheEventsThatCameAfterIt()
    {
        // The reset subtracts what the report held. Three requests less the two reported leaves
        // one, and the impression saved after the report survives whole: UNITYADS (6) under
        // Default (1).
        AdNetwork network = Network(AdNetworkName.UNITYADS, PlaceholderName.Default, false);
        CAAdnetworkUtils.saveAdNetworkRequest(network, false);
        CAAdnetworkUtils.saveAdNetworkRequest(network, false);
        JSONClass report = CAAdnetworkUtils.getQueueEventStats();
        CAAdnetworkUtils.saveAdNetworkRequest(network, false);
        CAAdnetworkUtils.saveAdNetworkImpression(network, false);
        CAAdnetworkUtils.resetQueueEventStats(report);
        Assert.Equal(new[] { 6, 1, 1, 1, 0, 0, 0 }, Entry(CAAdnetworkUtils.getQueueEventStats()["eventStats"][0]));
    }

    [Fact]
    public void CompressedJsonUnzipsFromItsGzipStreamLessTheFirstEightBytes()
    {
        // The first three bytes are the gzip magic and the deflate method. UnZip must still
        // recover the text from the stream with its first eight bytes cut off and with whitespace
        // around the Base64.
        string json = "{\"eventStats\":[{\"adID\":4,\"request\":2}]}";
        byte[] gzip = Convert.FromBase64String(CAAdnetworkUtils.CompressJson(json));
        Assert.Equal(new byte[] { 0x1F, 0x8B, 0x08 }, gzip[..3]);
        Assert.Equal(json, CAAdnetworkUtils.UnZip(" " + Convert.ToBase64String(gzip[8..]) + "\n"));
        Assert.Equal(json, CAAdnetworkUtils.DecodeFrom64(Convert.ToBase64String(Encoding.ASCII.GetBytes(json))));
    }

    [Fact]
    public void DecodeFrom64ReadsUtf8AndRejectsWhatIsNotBase64()
    {
        Assert.Equal("café", CAAdnetworkUtils.DecodeFrom64(Convert.ToBase64String(Encoding.UTF8.GetBytes("café"))));
        Assert.Throws<FormatException>(() => CAAdnetworkUtils.DecodeFrom64("not base64!"));
    }

    [Fact]
    public void IntegratedListHasConsoliAdsAndTheAbsentNetworksAskedToExclude()
    {
        // ADMOBBANNER is passed twice but listed once, beside MYTARGETBANNERAD. CONSOLIADS is left
        // out of that list and is the only appAdnetwork entry, marked available.
        ArrayList lists = CAAdnetworkUtils.getIntegratedAdNetworksList(new List<int> { (int)AdNetworkName.CONSOLIADS,
            (int)AdNetworkName.ADMOBBANNER, (int)AdNetworkName.ADMOBBANNER, (int)AdNetworkName.MYTARGETBANNERAD });
        Assert.Equal(new List<int> { (int)AdNetworkName.ADMOBBANNER, (int)AdNetworkName.MYTARGETBANNERAD }, (List<int>)lists[0]);
        JSONNode present = ((JSONClass)lists[1])["appAdnetwork"];
        Assert.Equal(1, present.Count);
        Assert.Equal((int)AdNetworkName.CONSOLIADS, present[0]["adID"].AsInt);
        Assert.Equal(1, present[0]["isAdavailable"].AsInt);
    }

    [Fact]
    public void IsFirstIsTrueOnItsFirstReadOnly()
    {
        // Reading IsFirst changes it, so every later read, not only the second, is false.
        CAInterstitialMediationDetails details = new CAInterstitialMediationDetails();
        Assert.True(details.IsFirst);
        Assert.False(details.IsFirst);
        Assert.False(details.IsFirst);
    }
}
