// The jobs of the lesson screen, each driven through the scene that the example loads: engine frames and the
// buttons' TB gestures.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every one; statics that Load
	/// leaves alone are reset first, then the scene is rebuilt so Start sees the reset values.
	/// </summary>
	public SceneTests()
	{
		NativeToolkitManager.freeApp = true;
		ClipTimeTrigger.pause4audio = false;
		PlayerPrefs.DeleteAll();
		Example.Load(1024, 768);
	}

	/// <summary>
	/// A missing object throws NullReferenceException.
	/// </summary>
	static T Get<T>(string name) where T : Component { return (T)GameObject.Find(name).GetComponent(typeof(T)); }
	/// <summary>
	/// Raises the tap straight on the component at a fixed place (5, 6), bypassing Gesture's screen
	/// scaling; returns whether it was handled.
	/// </summary>
	static bool Tap(string name, int count = 1) { return Get<TBTap>(name).RaiseTap(0, new Vector2(5, 6), count); }
	static AnimationState Clip(string name) { return init.boy.animation[name]; }
	static float Y(string name) { return GameObject.Find(name).transform.position.y; }

	static string Capture(Action action, bool log = false)
	{
		// log picks standard error, where MonoBehaviour.print writes; the finally restores the
		// stream even when the action throws.
		TextWriter saved = log ? Console.Error : Console.Out;
		StringWriter output = new StringWriter();
		if (log) Console.SetError(output); else Console.SetOut(output);
		try { action(); }
		finally { if (log) Console.SetError(saved); else Console.SetOut(saved); }
		return output.ToString();
	}

	[Fact]
	public void TappingAPositionPlaysItsClipThenResetsTheMenu()
	{
		Assert.True(Tap("takbir"));
		// 0.2 s is 4 frames, well inside the 2 s takbir clip.
		Example.Wait(0.2f);
		Assert.True(init.boy.animation.IsPlaying("takbir"));
		Assert.Equal("takbir", buttonScript.currentAnim);
		Assert.Equal("takbir1@2x", Example.TextureOf("takbir"));
		Assert.Equal("Stop@2x", Example.TextureOf("bplaystop"));

		// 4 s is 80 more frames, past the clip's end, so the menu and play/stop return to their
		// plain textures; salah shows SalahUpgrade while the purchase bit is 0.
		Example.Wait(4);
		Assert.Equal("", buttonScript.currentAnim);
		Assert.Equal("null@2x", Example.TextureOf("bplaystop"));
		Assert.Equal(new[] { "SalahUpgrade@2x", "takbir@2x", "ruku@2x", "sajdah@2x", "salam@2x" }, Array.ConvertAll(Example.menu, Example.TextureOf));
	}

	[Fact]
	public void PlayStopPausesEveryClipAndResumes()
	{
		Tap("sajdah");
		Example.Wait(0.2f);
		Tap("bplaystop");
		// With speed 0 each Step adds nothing to the clip time, so it must stay equal after a full
		// second.
		float held = Clip("sajdah").time;
		Example.Wait(1);
		Assert.Equal(held, Clip("sajdah").time);
		foreach (AnimationState state in init.boy.animation)
			Assert.Equal(0, state.speed);
		Assert.Equal("null@2x", Example.TextureOf("bplaystop"));

		Tap("bplaystop");
		Example.Wait(0.2f);
		Assert.True(Clip("sajdah").time > held);
		Assert.Equal("Stop@2x", Example.TextureOf("bplaystop"));

		// Nothing playing: play/stop leaves the speeds alone.
		Example.Wait(2);
		// About 0.4 s of sajdah had played, so after 2 more seconds the 2 s clip has stopped.
		Tap("bplaystop");
		Assert.Equal(1, Clip("salah").speed);
	}

	[Fact]
	public void CollapseHidesAndShowsTheMenuAndMovesTheScene()
	{
		Tap("collapse");
		// 1.1 s is 22 frames, long enough for the moves that the assertions check to finish.
		Example.Wait(1.1f);
		Assert.Equal("expand@2x", Example.TextureOf("collapse"));
		Assert.Equal(0.93f, GameObject.Find("ButtonSet").transform.position.x, 3);
		Assert.Equal(0.1f, Y("bplaystop"), 3);

		Tap("salam");
		Tap("collapse");
		Example.Wait(1.1f);
		Assert.Equal("collapse@2x", Example.TextureOf("collapse"));
		Assert.Equal(0, GameObject.Find("ButtonSet").transform.position.x, 3);
		Assert.Equal(0.3f, Y("bplaystop"), 3);
		// After a position tap while hidden and then showing the menu, boy, Floor and Jainamaz sit
		// 0.4 higher than at load.
		Assert.Equal(new[] { 0.4f, -1.15f, -1.145f }, new[] { Y("WesternBoy3"), Y("Floor"), Y("Jainamaz") });

		Tap("collapse");
		Example.Wait(1.1f);
		// Lerp clamps t to 1, so finished moves land exactly on the load heights and exact
		// equality holds.
		Assert.Equal(new[] { 0f, -1.55f, -1.545f }, new[] { Y("WesternBoy3"), Y("Floor"), Y("Jainamaz") });
	}

	[Fact]
	public void FullSalahStaysBehindThePurchaseCheck()
	{
		// In the free app the salah tap opens the in-app purchase screen, which the stub prints,
		// and no clip starts.
		Assert.Contains("func_InApp", Capture(() => Tap("salah")));
		Example.Wait(0.1f);
		Assert.False(init.boy.animation.isPlaying);

		NativeToolkitManager.freeApp = false;
		try
		{
			Tap("salah");
			Example.Wait(0.1f);
			Assert.Equal("salah", buttonScript.currentAnim);
			Assert.True(Get<GUITexture>("next").enabled && Get<GUITexture>("previous").enabled);
			// Clip times here: the particles are still off at about 6.7 s into salah, on at 7.2 s
			// and off again at 7.8 s.
			Example.Wait(6.6f);
			Assert.False(GameObject.Find("particles1").active);
			Example.Wait(0.5f);
			Assert.True(GameObject.Find("particles1").active && GameObject.Find("particles2").active);
			Example.Wait(0.6f);
			Assert.False(GameObject.Find("particles1").active);
		}
		finally { NativeToolkitManager.freeApp = true; }
	}

	[Fact]
	public void PurchaseRecordChoosesTheSalahIcon()
	{
		// DeleteAll in the constructor leaves no record, so the bit reads 0; the record survives
		// Load because Engine.Clear leaves PlayerPrefs alone.
		Assert.Equal("0", PurchasePrefs.GetPurchaseBit());
		Assert.Equal("SalahUpgrade@2x", Example.TextureOf("salah"));
		PurchasePrefs.SetPurchaseBit("1");
		Example.Load(1024, 768);
		Assert.Equal("1", PurchasePrefs.GetPurchaseBit());
		Assert.Equal("salah@2x", Example.TextureOf("salah"));
	}

	[Fact]
	public void ClipTimeTriggersShowCaptionsPlayAudioAndChainClips()
	{
		Tap("takbir");
		// The takbir trigger sits at 0.5 s: at 0.45 s the caption is still null, at 0.55 s it
		// shows.
		Example.Wait(0.45f);
		Assert.Equal("null", Example.TextureOf("text"));
		Example.Wait(0.1f);
		Assert.Equal("takbir", Example.TextureOf("text"));
		Assert.Equal("takbir", init.boy.audio.clip.name);
		float held = Clip("takbir").time;
		// At 1.35 s the clip time stays frozen while the takbir audio plays; by 1.75 s the audio
		// has ended and the clip moves on.
		Example.Wait(0.8f);
		Assert.True(init.boy.audio.isPlaying);
		Assert.Equal(held, Clip("takbir").time);
		Example.Wait(0.4f);
		Assert.False(init.boy.audio.isPlaying);
		Assert.True(Clip("takbir").time > held);

		// 2 s lets takbir finish before ruku starts.
		Example.Wait(2);
		Tap("ruku");
		Example.Wait(0.6f);
		Assert.Equal("ruku", Example.TextureOf("text"));
		Assert.False(init.boy.audio.isPlaying);
		Assert.Equal("ruku", buttonScript.currentAnim);
		// By 1.6 s into ruku its 1.5 s trigger has switched the current clip to qouma.
		Example.Wait(1);
		Assert.Equal("qouma", buttonScript.currentAnim);
		Assert.Equal("ruku1@2x", Example.TextureOf("ruku"));

		Tap("takbir");
		Example.Wait(0.6f);
		Assert.Equal("takbir", Example.TextureOf("text"));
		Assert.True(init.boy.audio.isPlaying);

		// A position tapped while the audio holds takbir leaves takbir free to play later.
		Tap("ruku");
		Example.Wait(1.5f);
		Tap("takbir");
		Example.Wait(0.2f);
		Assert.True(Clip("takbir").time > 0);
	}

	[Fact]
	public void TurningTheScreenRerunsTheLayout()
	{
		Tap("takbir");
		Example.Wait(0.6f);
		// screen runs one frame at the new size, which clears the takbir caption.
		Example.Run(new[] { "screen", "600", "800", "Portrait" });
		Assert.Equal("null", Example.TextureOf("text"));
	}

	[Fact]
	public void GesturesRecordTheFingerAndNotify()
	{
		TBTap tap = Get<TBTap>("takbir");
		TBComponent notified = null;
		tap.OnTap += sender => notified = sender;
		// A double tap is not handled: no notification and no clip.
		Assert.False(Tap("takbir", 2));
		Assert.Null(notified);
		Assert.False(init.boy.animation.isPlaying);
		Assert.True(Tap("takbir"));
		Assert.Same(tap, notified);
		Assert.Equal(new Vector2(5, 6), tap.FingerPos);
		Assert.True(init.boy.animation.IsPlaying("takbir"));

		TBFingerDown down = Get<TBFingerDown>("ruku");
		down.OnFingerDown += sender => notified = sender;
		Assert.True(down.RaiseFingerDown(1, new Vector2(7, 8)));
		Assert.Same(down, notified);
		Assert.Equal((1, 7f, 8f), (down.FingerIndex, down.FingerPos.x, down.FingerPos.y));

		TBFingerUp up = Get<TBFingerUp>("ruku");
		up.OnFingerUp += sender => notified = sender;
		Assert.True(up.RaiseFingerUp(2, new Vector2(3, 4), 0.5f));
		Assert.Same(up, notified);
		Assert.Equal((2, 3f, 0.5f), (up.FingerIndex, up.FingerPos.x, up.TimeHeldDown));

		TBLongPress press = Get<TBLongPress>("salam");
		press.OnLongPress += sender => notified = sender;
		Assert.True(press.RaiseLongPress(3, new Vector2(9, 1)));
		Assert.Same(press, notified);
		Assert.Equal((3, 1f), (press.FingerIndex, press.FingerPos.y));
	}

	[Fact]
	public void BackgroundAndShadowFollowTheScreenAndFrames()
	{
		Example.Load(1920, 1080);
		// At 1920 by 1080 the background's x scale is 0.5625, that is 1080 / 1920.
		Assert.Equal(0.5625f, GameObject.Find("background").transform.localScale.x, 4);
		CharacterShadow shadow = Get<CharacterShadow>("WesternBoy3");
		int frames = shadow.framesRendered;
		Example.Wait(0.5f);
		// 0.5 s is 10 frames, and each frame adds one shadow frame.
		Assert.Equal(frames + 10, shadow.framesRendered);
	}

	[Fact]
	public void AnimTriggerLogsThePlayingClip()
	{
		// log captures standard error, where print writes; with no clip playing, the log holds
		// stop.
		Assert.Contains("stop", Capture(Example.Frame, true).Split(Environment.NewLine));
		Tap("salam");
		string[] log = Capture(Example.Frame, true).Split(Environment.NewLine);
		Assert.Contains("play", log);
		Assert.Contains("salam play", log);
		Assert.DoesNotContain("stop", log);
	}
}
