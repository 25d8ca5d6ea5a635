/*
 * Each test puts one lighting script on a fresh object with a Light, sets its fields and lets
 * frames pass with Program.Wait. It then checks the light's intensity, colour, position or facing
 * against worked values.
 */
using System;
using LightMixer.Scripts;
using UnityEngine;
using Xunit;

public class LightTests : Play
{
	private static T OnLight<T>(float x, float y, float z) where T : Component, new()
	{
		GameObject g = new GameObject(typeof(T).Name);
		g.transform.position = new Vector3(x, y, z);
		g.AddComponent<Light>();
		return g.AddComponent<T>();
	}

	private static Light LightOf(Component script) => script.gameObject.GetComponent<Light>();

	/// <summary>
	/// Facing is the object's forward axis, (0, 0, 1), turned by its rotation.
	/// </summary>
	private static Vector3 Facing(Component script) => script.transform.rotation * new Vector3(0, 0, 1);

	private static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.001f, actual.ToString());

	[Fact]
	public void AudioPulseFollowsItsBandEverySampleAndGoesDarkAtMax()
	{
		AudioPulse bass = OnLight<AudioPulse>(0, 0, 0);
		bass.Range = 1;
		bass.Max = 5;
		bass.sampleRate = 0.1f;
		AudioPulse highs = OnLight<AudioPulse>(0, 0, 0);
		highs.Range = 3;
		highs.Max = 5;
		Array.Fill(AudioListener.spectrum, 0.002f);
		// After three frames at 0.002 everywhere, the bass light reads 1 and the highs 2. At 0.02
		// the bass rises to 2, and the highs, at their Max, go dark.
		Program.Wait(0.05f);
		Assert.Equal(1, LightOf(bass).intensity);
		Assert.Equal(2, LightOf(highs).intensity, 3);
		Array.Fill(AudioListener.spectrum, 0.02f);
		Program.Wait(0.1f);
		Assert.Equal(2, LightOf(bass).intensity, 3);
		Assert.Equal(0, LightOf(highs).intensity);
	}

	[Fact]
	public void AudioPulseColorAddsEachBandsMeanToTheBaseColour()
	{
		AudioPulseColor pulse = OnLight<AudioPulseColor>(0, 0, 0);
		pulse.BaseColor = new Color(0.1f, 0.2f, 0.3f);
		float[] spectrum = AudioListener.spectrum;
		(spectrum[0], spectrum[50], spectrum[60], spectrum[150], spectrum[300], spectrum[511]) = (1, 0.002f, 0.004f, 0.002f, 0.001f, 1);
		// 0.0125 s rounds to one frame, and every channel of the base colour comes out as 0.4.
		Program.Wait(0.0125f);
		Assert.Equal("RGBA(0.400, 0.400, 0.400, 1.000)", LightOf(pulse).color.ToString());
	}

	[Fact]
	public void LightAnimatorTurnsByDirectionEverySpeedSeconds()
	{
		LightAnimator animator = OnLight<LightAnimator>(0, 0, 0);
		animator.Speed = 0.5f;
		animator.Direction = new Vector3(0, 90, 0);
		Program.Wait(0.45f);
		Near(new Vector3(0, 0, 1), Facing(animator));
		// The light still faces +z at 0.45 s; by 0.55 s a 90° turn about y points it along +x.
		Program.Wait(0.1f);
		Near(new Vector3(1, 0, 0), Facing(animator));
	}

	[Fact]
	public void LightOrbitCirclesItsParentFacingIt()
	{
		LightOrbit orbit = OnLight<LightOrbit>(2, 1, 0);
		orbit.transform.parent = new GameObject("Centre").transform;
		orbit.Speed = 90;
		Program.Wait(1);
		Near(new Vector3(0, 1, -2), orbit.transform.position);
		// After a quarter turn to (0, 1, -2), the light faces the centre at the origin: (0, -1, 2)
		// divided by √5 gives (0, -0.447, 0.894).
		Near(new Vector3(0, -0.4472136f, 0.8944272f), Facing(orbit));
	}

	[Fact]
	public void LightPulseFollowsTheCosineWithItsOwnOffset()
	{
		LightPulse steady = OnLight<LightPulse>(0, 0, 0);
		LightPulse offset = OnLight<LightPulse>(0, 0, 0);
		(steady.Speed, steady.MaxIntensity, offset.Speed, offset.MaxIntensity, offset.pulseOffset) = (2, 3, 2, 3, true);
		Program.Wait(0.5f);
		Assert.Equal(MathF.Cos(Time.time / 2 * MathF.PI / 2) * 3 + 0.5f, LightOf(steady).intensity, 4);
		// The offset light has the same settings but must still differ from the steady one.
		Assert.NotEqual(LightOf(steady).intensity, LightOf(offset).intensity);
	}

	[Fact]
	public void ProximityDimsWithDistanceToThePlayer()
	{
		new GameObject("Player").tag = "Player";
		Proximity proximity = OnLight<Proximity>(3, 0, 4);
		Program.Wait(Program.FrameTime);
		// The light at (3, 0, 4) is 5 units from the player at the origin and gets intensity 3.
		Assert.Equal(3, LightOf(proximity).intensity);
	}
}
