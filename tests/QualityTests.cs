/*
 * Builds the scene with a --quality argument, runs one frame, and checks what that frame left in
 * the terrains, camera, fog, anisotropic filtering and Config.ObjectDistance. A quality outside -1
 * to 1 must leave them untouched. The last test counts the frames on which
 * Config.refreshObjectQuality is set.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class QualityTests
{
	[Theory]
	[InlineData(-1, new float[] { 100f, 200f, 500f, 20f, 10f, 0f, 0f, 1500f, 300f }, RenderingPath.VertexLit, AnisotropicFiltering.Disable)]
	[InlineData(0, new float[] { 20f, 250f, 1250f, 30f, 15f, 0f, 0f, 2500f, 500f }, RenderingPath.Forward, AnisotropicFiltering.Enable)]
	[InlineData(1, new float[] { 10f, 300f, 2000f, 40f, 20f, 1f, 150f, 3000f, 600f }, RenderingPath.Forward, AnisotropicFiltering.Enable)]
	public void EachQualityTakesItsValuesFromTheTables(int quality, float[] values, RenderingPath path, AnisotropicFiltering anisotropic)
	{
		// Fog on and filtering off beforehand, so the asserts show values written by this build,
		// not leftovers from an earlier test.
		RenderSettings.fog = true;
		QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
		Game.BuildScene("--quality", quality.ToString());
		PlayerLoop.Frame(Game.FrameStep);
		Camera camera = Game.MainCamera.GetComponent<Camera>();
		foreach(Terrain terrain in Object.FindObjectsOfType<Terrain>())
		{
			Assert.Equal(values, new float[] { terrain.heightmapPixelError, terrain.basemapDistance, terrain.treeDistance, terrain.treeBillboardDistance,
				terrain.treeCrossFadeLength, terrain.detailObjectDensity, terrain.detailObjectDistance, camera.farClipPlane, Config.ObjectDistance });
		}
		Assert.Equal(path, camera.renderingPath);
		Assert.Equal((false, anisotropic), (RenderSettings.fog, QualitySettings.anisotropicFiltering));
	}

	[Fact]
	public void AnotherQualityLeavesTheSettingsUntouched()
	{
		Config.ObjectDistance = -1f;
		Game.BuildScene("--quality", "2");
		PlayerLoop.Frame(Game.FrameStep);
		Camera camera = Game.MainCamera.GetComponent<Camera>();
		// 1000 and UsePlayerSettings are the Camera's initial values, and -1 is the value set
		// above, so none was written.
		Assert.Equal((1000f, RenderingPath.UsePlayerSettings, -1f), (camera.farClipPlane, camera.renderingPath, Config.ObjectDistance));
		Assert.All(Object.FindObjectsOfType<Terrain>(), terrain => Assert.Equal(0f, terrain.treeDistance));
	}

	[Fact]
	public void UpdatePulsesTheObjectRefreshEachSecondAndClearsARequest()
	{
		Game.BuildScene();
		PlayerLoop.Frame(Game.FrameStep);
		PlayerLoop.Frame(Game.FrameStep);
		Config.refreshObjectQuality = true;
		PlayerLoop.Frame(Game.FrameStep);
		Assert.False(Config.refreshObjectQuality);

		List<int> pulses = new List<int>();
		// Loop frame k is frame k + 3 since the build, so the pulses at 28, 58 and 88 fall on
		// frames 31, 61 and 91.
		for(int frame = 1; frame <= 93; frame++)
		{
			PlayerLoop.Frame(Game.FrameStep);
			if(Config.refreshObjectQuality)
				pulses.Add(frame);
		}
		// One frame in every 30, the frames of a second.
		Assert.Equal(new int[] { 28, 58, 88 }, pulses);
	}
}
