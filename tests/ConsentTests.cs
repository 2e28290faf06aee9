/*
 * Exercises the consent logic of scene 0 under chosen conditions. Each test sets the current
 * culture, points HttpClient's default proxy at one of two local ports and sets Unity's
 * reachability. It may also store a "gdpr" value, then checks the panel, the privacy button and
 * what PlayerPrefs holds. The constructor sends console output into log, where replies are counted
 * as "WWW Ok!" lines. Dispose puts the process-wide culture, proxy, reachability and console back.
 * xUnit builds a fresh instance per test, so each log starts empty.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The consent panel of scene 0; every request goes through the proxy to the endpoint stand-in on 127.0.0.1.
public class ConsentTests : IDisposable
{
	/// <summary>
	/// Static, so both endpoints are started once and shared by every test; the two values are
	/// ports, joined into the proxy URL by Start.
	/// </summary>
	static readonly int inEea = ConsentEndpoint.Start(true), notInEea = ConsentEndpoint.Start(false);
	/// <summary>
	/// Captured before a test changes them so that Dispose can restore them.
	/// </summary>
	readonly CultureInfo culture = CultureInfo.CurrentCulture;
	readonly IWebProxy proxy = HttpClient.DefaultProxy;
	readonly NetworkReachability reachability = Application.internetReachability;
	readonly TextWriter output = Console.Out;
	readonly StringWriter log = new StringWriter();
	Gdpr gdpr;

	public ConsentTests() { Console.SetOut(log); }

	public void Dispose()
	{
		CultureInfo.CurrentCulture = culture;
		HttpClient.DefaultProxy = proxy;
		Application.internetReachability = reachability;
		Console.SetOut(output);
	}

	/// <summary>
	/// Culture, proxy and reachability are set before Play.Load so the scene sees them from its
	/// start; the stored value goes in after loading but before the first frame. stored = 100
	/// writes nothing, matching the default 100 the tests pass to GetInt.
	/// </summary>
	void Start(string locale, bool online, bool answerInEea = false, int stored = 100)
	{
		CultureInfo.CurrentCulture = new CultureInfo(locale);
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + (answerInEea ? inEea : notInEea));
		Online(online);
		Play.Load(0);
		if (stored != 100) PlayerPrefs.SetInt("gdpr", stored);
		gdpr = Play.Find<Gdpr>();
		Host.Frames(1);
	}

	static void Online(bool on) { Application.internetReachability = on ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }

	/// <summary>
	/// Counts over everything logged since the constructor, so the total is cumulative across scene
	/// reloads.
	/// </summary>
	int Replies() { return log.ToString().Split('\n').Count(line => line.StartsWith("WWW Ok!")); }

	// Runs frames until that many replies have come (at most 5 s), then a little longer to catch any extra one.
	void Await(int replies)
	{
		for (int i = 0; i < 500 && Replies() < replies; i++) { Thread.Sleep(10); Host.Frames(1); }
		Thread.Sleep(100);
		Host.Frames(2);
		Assert.Equal(replies, Replies());
		Assert.Empty(Host.Errors);
	}

	[Theory]
	[InlineData("de-CH", true, true)]
	[InlineData("de-DE", true, false)]
	[InlineData("ja-JP", false, false)]
	[InlineData("en-US", false, false)]
	[InlineData("en-IE", true, false)]
	[InlineData("de-AT", true, false)]
	[InlineData("en", false, false)]
	public void LocaleCheckAnswersFromTheDeviceLocale(string locale, bool available, bool special)
	{
		CultureInfo.CurrentCulture = new CultureInfo(locale);
		LocalGdpr.GdprCountry country = LocalGdpr.GetLocaleCodeAvailability();
		// The expected code is the text after the "xx-" prefix, lowercased: "de-CH" gives "ch",
		// while "en" is only 2 long and gives an empty code.
		Assert.Equal(locale.Length > 3 ? locale.Substring(3).ToLower() : "", country.code);
		Assert.Equal(available, country.available);
		Assert.Equal(special, country.isSpecial);
	}

	[Theory]
	[InlineData("de-CH", true, false)]
	[InlineData("de-DE", false, true)]
	[InlineData("ja-JP", false, false)]
	public void OfflineStartShowsPanelAndPrivacyButtonByCountry(string locale, bool panel, bool privacy)
	{
		Start(locale, false);
		Assert.Equal(panel, gdpr.panelForGdpr.activeSelf);
		Assert.Equal(privacy, gdpr.privacyButton.activeSelf);
		Assert.Contains("Error. Check internet connection!", log.ToString());
	}

	[Fact]
	public void OfflineStartAsksOnceWhenTheNetworkComesBackAndTrueShowsThePanel()
	{
		Start("de-DE", false, answerInEea: true);
		Online(true);
		Await(1);
		Assert.True(gdpr.panelForGdpr.activeSelf);
		Assert.False(gdpr.privacyButton.activeSelf);
		Assert.Equal(100, PlayerPrefs.GetInt("gdpr", 100));
	}

	[Fact]
	public void AnswerWithoutTrueHidesBothAndStores88SoTheNextStartHidesThePrivacyButton()
	{
		Start("de-DE", true);
		Await(2);
		Assert.False(gdpr.panelForGdpr.activeSelf);
		Assert.False(gdpr.privacyButton.activeSelf);
		Assert.Equal(88, PlayerPrefs.GetInt("gdpr", 100));
		// Reloads through Host.LoadScene alone, without the Host.Reset and Scenes.Register that
		// Play.Load runs first. The privacy button is active right after loading and hidden once a
		// frame runs with 88 stored. The final Await(2) checks the cumulative count, so this
		// second start must add no reply.
		Host.LoadScene(0);
		gdpr = Play.Find<Gdpr>();
		Assert.True(gdpr.privacyButton.activeSelf);
		Host.Frames(1);
		Assert.False(gdpr.privacyButton.activeSelf);
		Await(2);
	}

	[Fact]
	public void AnswerWithoutTrueKeepsThePanelOfASpecialCountryAndStoresNothing()
	{
		Start("de-CH", true);
		Await(2);
		Assert.True(gdpr.panelForGdpr.activeSelf);
		Assert.Equal(100, PlayerPrefs.GetInt("gdpr", 100));
	}

	[Fact]
	public void ChoiceIsStoredBySubmitAndReadBackOntoTheToggle()
	{
		// With 1 stored the toggle starts off. onSubmit stores the inverse of the toggle (on gives
		// 0, off gives 1), and onShowToggle reads it back the same way, whatever the toggle showed
		// before.
		Start("de-DE", true, stored: 1);
		Toggle toggle = gdpr.personalizedToggle;
		Assert.False(toggle.isOn);
		toggle.isOn = true;
		gdpr.onSubmit();
		Assert.Equal(0, PlayerPrefs.GetInt("gdpr"));
		toggle.isOn = false;
		gdpr.onSubmit();
		Assert.Equal(1, PlayerPrefs.GetInt("gdpr"));
		toggle.isOn = true;
		gdpr.onShowToggle();
		Assert.False(toggle.isOn);
		PlayerPrefs.SetInt("gdpr", 0);
		gdpr.onShowToggle();
		Assert.True(toggle.isOn);
	}
}
