/*
 * Checks two utility types. The atlas tool packs its textures into one atlas, shows it on its
 * GUITexture and writes it as a PNG. Injecttest's test2call must call the test method, which
 * carries exactly one TestAfter mark with "Before".
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using SelvaNix.MagicBox.Guide;
using UnityEngine;
using Xunit;

public class ToolTests : GameTest {
	[Fact]
	public void AtlasToolPacksShowsAndSavesPng() {
		Tool_PackAtlaTextures tool = new GameObject("tool").AddComponent<Tool_PackAtlaTextures>();
		tool.gameObject.AddComponent<GUITexture>();
		tool.textureAtla = new Texture2D(1, 1);
		tool.textures = new[] { new Texture2D(4, 4), new Texture2D(2, 2) };
		Host.Step(frame);
		// Width 0.25 and height 0.5 for the 2x2 texture mean an 8 by 4 atlas, with that texture
		// starting 5 pixels in.
		Assert.Equal(new Rect(0.625f, 0, 0.25f, 0.5f), tool.UVRects[1]);
		Assert.Same(tool.textureAtla, tool.GetComponent<GUITexture>().texture);
		// The file saved under Application.dataPath must match the atlas's own PNG encoding byte
		// for byte.
		Assert.Equal(tool.textureAtla.EncodeToPNG(), File.ReadAllBytes(Path.Combine(Application.dataPath, "SavedScreen.png")));
	}

	[Fact]
	public void Test2callRunsTestMarkedTestAfterBefore() {
		// Called first, so a failure inside test2call fails the test before its IL is read.
		new Injecttest().test2call(ACHIVMENT_TYPE.VeryFirst);
		MethodInfo test = typeof(Injecttest).GetMethod("test");
		// test is empty, so its call is looked for in test2call's code: the call opcode, then test's
		// token.
		string call = Convert.ToHexString(new byte[] { 0x28 }.Concat(BitConverter.GetBytes(test.MetadataToken)).ToArray());
		Assert.Contains(call, Convert.ToHexString(typeof(Injecttest).GetMethod("test2call").GetMethodBody().GetILAsByteArray()));
		CustomAttributeData mark = Assert.Single(test.GetCustomAttributesData());
		Assert.Equal(typeof(TestAfterAttribute), mark.AttributeType);
		Assert.Equal("Before", mark.ConstructorArguments[0].Value);
	}
}
