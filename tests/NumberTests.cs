/*
 * Checks NumberTexture, which lays out one GUITexture child per character of a number string. text
 * reads the children back by finding each child's texture in tex and taking the character at that
 * index of the digits, comma, slash and plus string, so the order of tex sets which character each
 * texture stands for.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using A = UIUtil.NumberAlignment;

public class NumberTests : GameTest {
	/// <summary>
	/// Thirteen textures: ten digits, then comma, slash and plus.
	/// </summary>
	Texture[] tex = Enumerable.Range(0, 13).Select(i => new Texture()).ToArray();

	NumberTexture make(A align, bool comma = true) {
		NumberTexture n = new GameObject("n").AddComponent<NumberTexture>();
		n.numberTextures = tex;
		n.pixelInset = new Rect(100, 50, 10, 20);
		n.spaceSize = 2;
		n.align = align;
		n.isAddComma = comma;
		n.showNum = "";
		return n;
	}

	GUITexture[] shown(NumberTexture n) => n.GetComponentsInChildren<GUITexture>();
	string text(NumberTexture n) => string.Concat(shown(n).Select(g => "0123456789,/+"[System.Array.IndexOf(tex, g.texture)]));

	[Fact]
	public void NumberShowsWithCommasAndRedrawsOnlyOnChange() {
		NumberTexture n = make(A.Left);
		n.show(1234567);
		// Showing the same number twice leaves one layout, and a new value is laid out once a
		// frame has run.
		n.show(1234567);
		Assert.Equal("1,234,567", text(n));
		n.show(42);
		Host.Step(frame);
		Assert.Equal("42", text(n));
	}

	[Theory]
	[InlineData("+1234", A.Left, true, 480, "+1,234", 100)]
	[InlineData("1234567", A.Middle, true, 480, "1,234,567", 52)]
	[InlineData("12/30", A.Middle, false, 480, "12/30", 76)]
	[InlineData("1000/300", A.Left, true, 480, "1,000/300", 100)]
	[InlineData("+123", A.Right, true, 960, "+123", 128)]
	public void CommasAlignmentAndScale(string num, A align, bool comma, int width, string expected, float firstX) {
		// The screen keeps the 480 x 800 ratio, and k is the scale from the 480 base.
		Host.SetScreen(width, width * 5 / 3);
		float k = width / 480f;
		NumberTexture n = make(align, comma);
		n.show(num);
		GUITexture[] all = shown(n);
		Assert.Equal(expected, text(n));
		// Each character steps 12 units, width 10 plus space 2, times k. Left alignment starts at
		// x 100. Middle alignment starts half the characters, rounded down, to the left, so 9
		// characters give 100 - 4 x 12 = 52. Right alignment ends at x, so "+123" at k 2 gives 200
		// - 3 x 24 = 128.
		Assert.Equal(firstX, all[0].pixelInset.x, 3);
		Assert.Equal(new Rect(firstX + 12 * k * (all.Length - 1), 50 * k, 10 * k, 20 * k), all.Last().pixelInset);
	}
}
