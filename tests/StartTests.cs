/*
 * Runs Program.Main on scripted input. Each of "jump", "click 400" and "wait soon" must get a "? "
 * reply, and the valid click and wait must start a round. The last printed screen must show score
 * 0, a timer at 1:5x, the third life and no start button.
 */
using System;
using System.IO;
using Xunit;

// The start: typed commands, bad lines told and skipped
public class StartTests {

	[Fact]
	public void StartSkipsBadLinesAndPlaysTheRest() {
		var output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		Console.SetIn(new StringReader("jump\nclick 400\nwait soon\nclick 400 360\nwait 3\n"));
		try {
			Program.Main();
		} finally {
			Console.SetOut(console);
		}
		string text = output.ToString();
		// Screens are separated by the blank line that Show writes after each one.
		string[] screens = text.Split("\n\n", StringSplitOptions.RemoveEmptyEntries);
		string last = screens[^1];
		Assert.Equal(3, Array.FindAll(text.Split('\n'), l => l.StartsWith("? ")).Length);
		Assert.Contains("score (3.00, 4.30): Счет: 0", last);
		Assert.Contains("timer (6.00, 4.30): Время: 1:5", last);
		Assert.Contains("life3 (", last);
		Assert.DoesNotContain("start (", last);
	}
}
