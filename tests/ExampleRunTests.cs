using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ExampleRunTests : GameTest {
	[Fact]
	public void ExampleStartsAtMenuCollectsCoinsAndEndsTheRun() {
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try {
			Program.Main();
		}
		finally {
			Console.SetOut(console);
			Host.echo = false;
		}
		string text = output.ToString();
		Assert.Contains("== start: state UI, main menu shown: True", text);
		Assert.Contains("coins 15,", text);
		Assert.Contains("== game over: state Over", text);
		Assert.Contains("VeryFirst: Very First", text);
		Assert.True(GameData.scores[0] > 0);
	}
}
