/*
 * Puts image effects on a main camera and follows each one with a Probe. Each probe records the
 * material its effect blitted the frame through, then passes the frame on. One host step renders a
 * frame, so Probe.seen lists one entry per effect, in the order they were added. The first test
 * checks the shader parameters each material receives and what happens when an effect is disabled.
 * The second checks that effects turn themselves off when a shader is unsupported or missing, or
 * when the host does not support image effects.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Image effects: each camera frame passes through the effect's material with its parameters.
/// </summary>
public class ImageEffectTests : HostTest {

	/// <summary>
	/// Placed after an effect on the camera: records the material the effect drew the frame through.
	/// </summary>
	class Probe : MonoBehaviour {
		/// <summary>
		/// Static, so each test clears it before rendering.
		/// </summary>
		public static List<Material> seen = new List<Material>();
		void OnRenderImage(RenderTexture source, RenderTexture destination) {
			seen.Add(source.blitMaterial);
			// The frame is passed on unchanged, so the next effect and its probe still get a
			// frame.
			Graphics.Blit(source, destination);
		}
	}

	GameObject cam;

	/// <summary>
	/// Because each probe is added right after its effect, probe i records effect i.
	/// </summary>
	T Effect<T>(string shader, bool supported = true) where T : ImageEffectBase {
		T effect = cam.AddComponent<T>();
		// The host's Shader takes a support flag, letting a test simulate an unsupported shader.
		effect.shader = new Shader(shader, supported);
		cam.AddComponent<Probe>();
		return effect;
	}

	[Fact]
	public void EachEffectDrawsTheFrameThroughItsMaterialWithItsParameters() {
		Probe.seen.Clear();
		cam = Make("Main Camera", "MainCamera");
		cam.AddComponent<Camera>();
		Texture ramp = new Texture2D(256, 1);
		GrayscaleEffect gray = Effect<GrayscaleEffect>("Hidden/Grayscale Effect");
		gray.textureRamp = ramp;
		gray.rampOffset = 0.1f;
		Effect<SepiaToneEffect>("Hidden/Sepiatone Effect");
		Effect<TwirlEffect>("Hidden/Twirt Effect Shader");
		VortexEffect vortex = Effect<VortexEffect>("Hidden/Twist Effect");
		vortex.angle = 90f;
		EdgeDetectEffect edge = Effect<EdgeDetectEffect>("Hidden/Edge Detect X");
		edge.threshold = 0.5f;
		Effect<ColorCorrectionEffect>("Hidden/Grayscale Effect").textureRamp = ramp;
		UnityHost.Step();

		Assert.Equal(6, Probe.seen.Count);
		Material[] m = Probe.seen.ToArray();
		Assert.Same(ramp, m[0].GetTexture("_RampTex"));
		Assert.Equal(0.1f, m[0].GetFloat("_RampOffset"));
		Assert.IsType<RenderTexture>(m[0].mainTexture);
		Assert.Equal("Hidden/Sepiatone Effect", m[1].shader.name);
		// The twirl effect keeps its own values: radius z 0.3 and an angle of 50 degrees, sent in
		// radians.
		Assert.Equal(0.3f, m[2].GetVector("_CenterRadius").z);
		Assert.Equal(50f * Mathf.Deg2Rad, m[2].GetFloat("_Angle"), 4);
		Assert.Equal(0.4f, m[3].GetVector("_CenterRadius").w);
		Assert.Equal(90f * Mathf.Deg2Rad, m[3].GetFloat("_Angle"), 4);
		Assert.Equal(0.25f, m[4].GetFloat("_Treshold"));
		Assert.Same(ramp, m[5].GetTexture("_RampTex"));

		// The same material serves every frame; disabling frees it and the frame skips the effect.
		Probe.seen.Clear();
		UnityHost.Step();
		Assert.Same(m[0], Probe.seen[0]);
		gray.enabled = false;
		// Unity's overloaded == reports a destroyed material as null.
		Assert.True(m[0] == null);
		Probe.seen.Clear();
		UnityHost.Step();
		// The disabled grayscale effect no longer draws, so its probe sees no material, but all
		// six probes still record.
		Assert.Null(Probe.seen[0]);
		Assert.Equal(6, Probe.seen.Count);
	}

	[Fact]
	public void EffectTurnsItselfOffWithoutImageEffectsOrWithoutItsShader() {
		Probe.seen.Clear();
		cam = Make("Main Camera", "MainCamera");
		cam.AddComponent<Camera>();
		SepiaToneEffect unsupportedShader = Effect<SepiaToneEffect>("Hidden/Sepiatone Effect", false);
		SepiaToneEffect noShader = Effect<SepiaToneEffect>("Hidden/Sepiatone Effect");
		noShader.shader = null;
		SepiaToneEffect fine = Effect<SepiaToneEffect>("Hidden/Sepiatone Effect");
		UnityHost.Step();
		// Both broken effects turn off on the first frame, and their probes record no material.
		Assert.False(unsupportedShader.enabled);
		Assert.False(noShader.enabled);
		Assert.True(fine.enabled);
		Assert.Null(Probe.seen[0]);
		Assert.Null(Probe.seen[1]);
		Assert.NotNull(Probe.seen[2]);

		// The reset clears the scene, then image effects are turned off host-wide, so even a
		// supported grayscale shader turns its effect off.
		UnityHost.Reset();
		UnityHost.supportsImageEffects = false;
		cam = Make("Main Camera", "MainCamera");
		cam.AddComponent<Camera>();
		GrayscaleEffect gray = Effect<GrayscaleEffect>("Hidden/Grayscale Effect");
		UnityHost.Step();
		Assert.False(gray.enabled);
	}
}
