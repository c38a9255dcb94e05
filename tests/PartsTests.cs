// The audio, the moving platform, the wheel and the material cache.
using System;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;
using Object = UnityEngine.Object;

public class PartsTests : GameTest
{
	[Fact]
	public void AudioGivesEachSoundASourceAndPlaysWithVarianceOrTheGivenPitch()
	{
		Start();
		AudioManager am = gc.am;
		// Every sound gets its own audio source holding its clip. The ambient sound loops from the
		// start.
		Assert.All(am.sounds, s => Assert.Same(s.clip, s.source.clip));
		Sound ambient = Array.Find(am.sounds, s => s.name == "Ambient");
		Assert.True(ambient.source.loop && ambient.source.isPlaying);
		Sound coins = Array.Find(am.sounds, s => s.name == "coins");
		am.Play("coins");
		// Without a given pitch, volume and pitch are varied within 0.05 of 1 and are not left at
		// exactly 1.
		Assert.InRange(coins.source.volume, 0.95f, 1.05f);
		Assert.NotEqual(1f, coins.source.volume);
		Assert.InRange(coins.source.pitch, 0.95f, 1.05f);
		Assert.NotEqual(1f, coins.source.pitch);
		am.Play("coins", 2f);
		// A pitch that is given is used as it is, with no variance.
		Assert.Equal(2f, coins.source.pitch);
		am.Play("nope");
		// An unknown sound name only writes a message to the log.
		Assert.Contains("Sound: nope not found!", output.ToString());
	}

	[Fact]
	public void PlatformMotorTurnsRoundAtEachLimit()
	{
		Start();
		GameObject pattern = Object.Instantiate(Resources.Load<GameObject>("Levels/pattern_3"));
		Engine.Frame();
		BackAndForth platform = pattern.transform.Find("Platform").GetComponent<BackAndForth>();
		// Each case places the platform at a limit. Vertical limits are at plus or minus 1.5 and
		// horizontal ones at plus or minus 0.95, and each case expects the motor speed that limit
		// sets.
		var cases = new[] { (BackAndForth.Directions.vertical, -1.5f, -1f), (BackAndForth.Directions.vertical, 1.5f, 1f),
			(BackAndForth.Directions.horizontal, -0.95f, -1f), (BackAndForth.Directions.horizontal, 0.95f, 1f) };
		foreach ((BackAndForth.Directions direction, float at, float speed) in cases)
		{
			platform.Direction = direction;
			platform.transform.position = direction == BackAndForth.Directions.vertical ? new Vector3(0, at, 0) : new Vector3(at, 0, 0);
			Engine.Frame();
			Assert.Equal(speed, platform.GetComponent<SliderJoint2D>().motor.motorSpeed);
		}
	}

	[Fact]
	public void WheelSpinsWithTheKeysAndItsMotionAmountIsClamped()
	{
		Start();
		Run("load wheel", "key UpArrow 1");
		Material material = Object.FindObjectOfType<ExampleWheelController>().motionVectorRenderer.material;
		int id = Shader.PropertyToID("_MotionAmount");
		// Holding the up arrow for one second gives a motion amount of 0.1. Two more seconds stop
		// it at 0.25.
		Assert.Equal(0.1f, material.GetFloat(id), 3);
		Run("key UpArrow 2");
		Assert.Equal(0.25f, material.GetFloat(id), 3);
		Run("key DownArrow 6");
		// Six seconds of the down arrow drive it to the lower bound of minus 0.25.
		Assert.Equal(-0.25f, material.GetFloat(id), 3);
	}

	[Fact]
	public void MaterialsAreCachedPerShaderNamedAfterItAndDisposed()
	{
		Start();
		Run("material Hidden/Post FX/Uber Shader", "material Hidden/Post FX/Uber Shader", "material Standard", "material Nope");
		// Each material is named PostFX plus the last part of its shader's path. A second request
		// for the same shader is served from the cache, and an unknown shader is reported.
		Assert.Contains("PostFX - Uber Shader (new)\nPostFX - Uber Shader (cached)\nPostFX - Standard (new)\nShader not found (Nope)", output.ToString());
		var factory = new MaterialFactory();
		Material material = factory.Get("Standard");
		Assert.Equal(HideFlags.DontSave, material.hideFlags);
		factory.Dispose();
		Assert.True(material == null);
		// Dispose destroys the cached materials, so the next Get builds a new one.
		Assert.NotSame(material, factory.Get("Standard"));
	}
}
