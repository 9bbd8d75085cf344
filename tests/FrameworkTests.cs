/*
 * Check language choice, the speech bubble, gauges and title block textures against the host's
 * frame loop; language is tested on a fresh copy of the game's assembly started under a chosen
 * culture, with prefs.json deleted so no stored choice carries over.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Loader;
using UnityEngine;
using Xunit;

public class FrameworkTests : Scene
{
	/// <summary>
	/// Res as a new run of the program finds it: its own copy of the game, started in that culture.
	/// </summary>
	static Type ResOnStart(string culture)
	{
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		// A collectible load context gives a separate Res type whose static state starts fresh; it
		// is reached by reflection because it is not the test's own Res.
		return new AssemblyLoadContext(null, true).LoadFromAssemblyPath(typeof(Res).Assembly.Location).GetType("Res");
	}

	static void ForgetSettings()
	{
		File.Delete(Path.Combine(AppContext.BaseDirectory, "prefs.json"));
	}

	[Fact]
	public void LanguageFollowsTheSystemUntilSetAndTheSettingLasts()
	{
		ForgetSettings();
		foreach (var (culture, lang) in new[] { ("ko-KR", 1), ("ja-JP", 2), ("fr-FR", 0) })
			Assert.Equal(lang, ResOnStart(culture).GetProperty("lang").GetValue(null));
		Type res = ResOnStart("ja-JP");
		Assert.Equal("もう残っていません。", res.GetMethod("GetString", new[] { typeof(int) }).Invoke(null, new object[] { 36 }));
		Assert.Equal("もう残っていません。", res.GetMethod("GetString", new[] { typeof(string) }).Invoke(null, new object[] { "36" }));

		Res.lang = 1;
		Assert.Equal("효과가 없습니다.", Res.GetString(103));
		// Setting lang is stored, so a fresh start under a Japanese culture still gives 1.
		Assert.Equal(1, ResOnStart("ja-JP").GetProperty("lang").GetValue(null));
		Res.lang = 0;
		ForgetSettings();
	}

	static float Lifetime(Monologue m)
	{
		float t = 0;
		for (; m && t < 9; t += frame) Host.Frame(frame);
		return t;
	}

	[Fact]
	public void SpeechBubbleWrapsSpringsOpenWaitsAndFades()
	{
		string str = "Nothing happens when you read the scroll here.";
		Add<Player>().Speak(str);
		Monologue m = UnityEngine.Object.FindObjectOfType<Monologue>();
		Assert.Equal("Nothing happens when\nyou read the scroll\nhere.", m.text.text);
		// Lines wrap at 20 characters; the border is 6 per character plus 6 wide and 10 per line
		// plus 9 high.
		Assert.Equal(20 * 6 + 6, m.GetComponent<BorderImage>().width);
		Assert.Equal(3 * 10 + 9, m.GetComponent<BorderImage>().height);

		Assert.Equal(0.001f, m.transform.localScale.x);
		Run(0.2f);
		Assert.True(m.transform.localScale.x > 1);
		Run(0.1f);
		Assert.Equal(1, m.transform.localScale.x);
		Assert.Equal(128 / 255f, m.color.a, 3);
		// 46 characters at 0.01 s each, 1 s of waiting and 0.5 s of fading add up to about 1.96 s.
		Assert.Equal(str.Length * 0.01f + 1 + 0.5f, Lifetime(m), 1);

		Res.lang = 2;
		Player.a.Speak(str);
		// In Japanese the same text lasts 0.27 + 0.92 + 1.4 + 0.5, about 3.09 s.
		Assert.Equal(0.27f + str.Length * 0.02f + 1.4f + 0.5f, Lifetime(UnityEngine.Object.FindObjectOfType<Monologue>()), 1);
		Res.lang = 0;
		ForgetSettings();
	}

	[Fact]
	public void GaugeHasASegmentPerUnitThatEasesToTheValue()
	{
		float value = 4.5f;
		MultiGauge.Make("Prefabs/UI/Gauge", 4.5f, () => value);
		Gauge[] segment = UnityEngine.Object.FindObjectsOfType<Gauge>();
		Assert.Equal(5, segment.Length);
		Assert.Equal(9, segment[1].x - segment[0].x);

		value = 1;
		Run(2 * frame);
		Assert.Equal(0.75f, segment[2].transform.localScale.x);
		Run(1);
		// After 1 s the first segment is full, the second is still easing toward 0 and the rest
		// are empty.
		Assert.Equal(new[] { 1, 0.0546875f, 0, 0, 0 }, segment.Select(s => s.transform.localScale.x));
	}

	[Fact]
	public void GaugeWithoutADelegateStaysFull()
	{
		MultiGauge.Make("Prefabs/UI/Gauge", 3, null);
		Run(1);
		Assert.All(UnityEngine.Object.FindObjectsOfType<Gauge>(), s => Assert.Equal(1, s.transform.localScale.x));
	}

	[Fact]
	public void TitleBlocksGetWallOrFloorUVsAndTheWallTexture()
	{
		TitleBlock title = Add<TitleBlock>();
		foreach (string name in new[] { "Wall", "Floor", "Wall " })
		{
			GameObject block = new GameObject(name);
			block.AddComponent<MeshRenderer>();
			block.AddComponent<MeshFilter>().transform.parent = title.transform;
		}
		Host.Frame(frame);
		float[] right = title.GetChildAll().Select(go => go.GetComponent<MeshFilter>().mesh.uv[3].x).ToArray();
		// Only the exact name Wall gets the wall UVs; Floor and "Wall " with a trailing space get
		// 0.2.
		Assert.Equal(new[] { 1, 0.2f, 0.2f }, right);
		Assert.All(title.GetChildAll(), go => Assert.Equal("wall0", go.GetComponent<Renderer>().material.mainTexture.name));
	}
}
